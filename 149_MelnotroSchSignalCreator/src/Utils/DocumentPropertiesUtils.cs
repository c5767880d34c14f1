/*
 * Works out sheet numbers and physical document numbers for a schematic placed at a given
 * hierarchy path. The sheet number prefers an annotation over the schematic's own value. The
 * physical document number joins the DocumentNumber parameter with a dotted path of channel
 * indices. That path is built recursively from the top of the hierarchy down. Each level's index
 * comes from the repeat designator of the placing sheet symbol, or else from the path's local
 * index.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Utils;

public static class DocumentPropertiesUtils
{
    public static string GetCorrectSheetNumber(SchematicData schematicData, HierarchyPath hierarchyPath, Annotations annotations)
    {
        // An annotation keyed by file name and hierarchy path overrides the schematic's stored
        // sheet number.
        if (annotations.TryGetSheetNumberAnnotation(schematicData.GetFileName(), hierarchyPath, out var annotatedSheetNumber))
            return annotatedSheetNumber;
        return schematicData.GetSheetNumber();
    }

    public static string? GetPhysicalDocumentNumber(SchematicData schematic, HierarchyPath hierarchyPath, ProjectStructure structure,
        ISchematicsCollection schematics, ProjectOptions projectOptions)
    {
        var documentNumber = string.Empty;
        // Only the first parameter named DocumentNumber (case-insensitive) is used; later
        // duplicates are ignored.
        foreach (var p in schematic.Parameters)
        {
            if (!string.Equals(p.Name, "DocumentNumber", StringComparison.OrdinalIgnoreCase))
                continue;

            documentNumber = p.Value;
            break;
        }

        var sheetsIndices = CalculatePhysicalSheetsIndicesPath(schematic, hierarchyPath, structure, schematics, projectOptions);

        // An empty or asterisk number means the document has none of its own. Example: "A12" with
        // indices "2.3" gives "A12.2.3"; "*" with "2.3" gives "2.3"; "*" with "" gives null.
        if (documentNumber.Length == 0 || documentNumber.IsAsterisk())
            return sheetsIndices.Length == 0 ? null : sheetsIndices;
        return sheetsIndices.Length == 0 ? documentNumber : $"{documentNumber}.{sheetsIndices}";
    }

    public static string CalculatePhysicalSheetsIndicesPath(SchematicData schematic, HierarchyPath hierarchyPath, ProjectStructure structure,
        ISchematicsCollection schematics, ProjectOptions projectOptions)
    {
        var result = string.Empty;

        // The prefix is computed first for the parent schematic with the path moved up one level,
        // so indices come out top level first; the recursion stops once no parent schematic is
        // found.
        var parentSchematic = schematics.Get(hierarchyPath.GetBottomSchematicId());
        if (parentSchematic is not null)
            result = CalculatePhysicalSheetsIndicesPath(parentSchematic, hierarchyPath.MoveUp(), structure, schematics, projectOptions);

        var channelIndex = GetChannelIndex(schematic, parentSchematic, hierarchyPath, structure, projectOptions);
        var noChannelIndex = projectOptions.GetNoChannelIndex();
        // With no repeat channel on a non-empty path, the index falls back to the bottom local
        // index plus one. It is dropped again when there is no prefix and the parent holds at most
        // one sheet symbol naming this schematic, so a single plain placement adds nothing.
        if (channelIndex == noChannelIndex &&
            !hierarchyPath.Equals(HierarchyPath.Empty))
        {
            channelIndex = hierarchyPath.GetBottomLocalIndex() + 1;
            if (result.Length == 0 &&
                parentSchematic is not null &&
                parentSchematic.GetSheetSymbols(true).Count(sheetSymbol => sheetSymbol.GetSymbolSchematicNames().Any(schematicName => schematicName.Equals(schematic.GetName(), StringComparison.OrdinalIgnoreCase))) <= 1)
                channelIndex = noChannelIndex;
        }

        // An index at or below the no-channel value returns an empty string, discarding any prefix
        // as well. Example: prefix "2" with channel 3 gives "2.3".
        if (channelIndex <= noChannelIndex)
            return string.Empty;
        return result.Length == 0 ? $"{channelIndex}" : $"{result}.{channelIndex}";
    }

    public static int GetChannelIndex(SchematicData schematic, HierarchyPath hierarchyPath, ProjectStructure structure, ISchematicsCollection schematics,
        ProjectOptions projectOptions)
    {
        // Resolves the parent schematic from the bottom of the path before delegating.
        return GetChannelIndex(schematic, schematics.Get(hierarchyPath.GetBottomSchematicId()), hierarchyPath, structure, projectOptions);
    }

    private static int GetChannelIndex(SchematicData schematic, SchematicData? parentSchematic, HierarchyPath hierarchyPath, ProjectStructure structure,
        ProjectOptions projectOptions)
    {
        // The sheet symbol is the bottom object of the path inside the parent; a missing parent or
        // symbol yields the no-channel index.
        var sheetSymbol = parentSchematic?.GetObject<SheetSymbol>(hierarchyPath.GetBottomId());
        if (sheetSymbol is not null)
        {
            var multipleNamesText = sheetSymbol.GetDesignator();
            var channelsNames = ChannelsNames.Create(multipleNamesText, sheetSymbol.Id, structure.GetSchematicEntry(schematic.Id));
            // Only repeat designators count. The bottom designator is matched case-insensitively
            // against the expanded names, and its position selects the value. Under old indexing,
            // position 0 always gives 1.
            if (channelsNames.IsRepeat)
            {
                var bottomDesignator = hierarchyPath.GetBottomDesignator();
                var index = 0;
                foreach (var name in channelsNames.GetNames())
                {
                    if (name.Equals(bottomDesignator, StringComparison.OrdinalIgnoreCase))
                        return projectOptions.NewIndexingOfSheetSymbols
                            ? RepeatsNames.Create(multipleNamesText).GetValue(index)
                            : index == 0
                                ? 1
                                : RepeatsNames.Create(multipleNamesText).GetValue(index);

                    ++index;
                }
            }
        }

        return projectOptions.GetNoChannelIndex();
    }
}
