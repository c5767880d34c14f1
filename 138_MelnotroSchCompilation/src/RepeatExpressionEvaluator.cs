using System.Collections.Generic;
using System.Linq;

using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;

namespace Melnotro.Sch.Compilation;

/// <summary>
/// This class enumerates the repeated instances of a sheet symbol, as defined by the repeat
/// expression in its designator.
/// </summary>
public class RepeatExpressionEvaluator
{
    private readonly IProjectAdapter projectAdapter;
    private readonly ProjectHierarchies hierarchies;
    private readonly Data.Project.Project.ProjectOptions projectOptions;
    private readonly RT_Workspace.TFlattenMode projectHierarchyMode;

    public RepeatExpressionEvaluator(IProjectAdapter projectAdapter, Model.CompiledData compiledData)
    {
        this.projectAdapter = projectAdapter;
        this.hierarchies = compiledData.Hierarchies;
        this.projectOptions = compiledData.ProjectOptions;
        this.projectHierarchyMode = compiledData.HierarchyMode;
    }

    /// <summary>
    /// Moves down from the parent's hierarchy one level for each repeat of the sheet symbol.
    /// </summary>
    /// <param name="hierarchyPath">Hierarchy path representing the parent</param>
    /// <returns>For each repeat: the full designator, the hierarchy path representing the child, the repeats and the repeat index</returns>
    public IEnumerable<(string, HierarchyPath, RepeatsNames, int)> GetRepeats(
        Melnotro.Sch.Core.Design.SheetSymbol sheetSymbol,
        HierarchyPath hierarchyPath)
    {
        var projectStructure = projectAdapter.ProjectStructure;
        // The list of schematic ids may be empty. In that case FirstOrDefault passes a default id
        // when the schematic entry is looked up.
        var schematicIds = projectStructure.GetSchematicIdsOfSheetSymbol(sheetSymbol.Id).ToList();
        var sheetSymNameStr = sheetSymbol.GetDesignator();
        var repeats = RepeatsNames.Create(sheetSymNameStr);
        var repeatsNames = repeats.GetNames().ToList();
        // Channel names are built only for a repeated symbol. Otherwise the repeat names
        // themselves are used as channel names, so both lists have the same count and can share
        // one index.
        var channelsOnAllRepeats = repeats.IsRepeat ? ChannelsNames.Create(sheetSymNameStr, sheetSymbol.Id,
            projectStructure.GetSchematicEntry(schematicIds.FirstOrDefault())).GetNames().ToList() : repeatsNames;

        // Yields lazily, one item per repeat name; the project structure is read when enumeration
        // starts, not when the method is called.
        for (var repeatIndex = 0; repeatIndex < repeatsNames.Count; repeatIndex++)
        {
            // Repeated all for each sheet symbol designator
            var sheetSymFullDesignator = ConnectionSignalUtils.GetSheetSymbolFullDesignator(sheetSymbol, repeatIndex,
                hierarchyPath, this.hierarchies, this.projectOptions);
            // Each repeat moves down the hierarchy path using its own channel name. Whether the
            // move happens depends on the hierarchy mode.
            var newHierarchyPath = hierarchyPath.MoveDownIfPossible(this.projectHierarchyMode, sheetSymbol, channelsOnAllRepeats[repeatIndex]);
            yield return (sheetSymFullDesignator, newHierarchyPath, repeats, repeatIndex);
        }
    }
}
