/*
 * Reports device sheets whose name resolves to more than one file in the searched device sheet
 * folders. The calls must come in order: Visit(CompiledData) stores the compiled data, and
 * Visit(ProjectData) then reads the folder list and document options from it. Each
 * Visit(SheetSymbol) uses those fields to look up the linked files for every schematic the symbol
 * names. Finish then emits one violation per ambiguous sheet name, carrying the symbols gathered
 * under it.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class AmbiguousDeviceSheetCheck : SchematicViolationCheck
{
    public AmbiguousDeviceSheetCheck() : base(new[] { TErrorKind.eAmbiguousDeviceSheet })
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        this.compiledData = compiledData;
    }

    public override void Visit(ProjectData project)
    {
        Data.Project.Project.ProjectOptions projectOptions = compiledData.ProjectOptions;
        // Project-level folders come first, then the folders from the compilation settings; the
        // lists are joined as they are, so a folder named in both appears twice.
        deviceSheetsPaths = projectOptions.DeviceSheetsFolders
            .Concat(compiledData.CompilationSettings.GetDeviceSheetsFolders())
            .ToList();
        documentOptions = projectOptions.DocumentsOptions.GetAll();
    }

    public override void Visit(SheetSymbol sheetSymbol)
    {
        if (sheetSymbol.GetSymbolType() != TSheetSymbolType.eSheetSymbolType_DeviceSheet)
        {
            return;
        }

        // A device sheet symbol can name several schematics, and each is looked up on its own, so
        // one symbol can end up under more than one sheet name.
        foreach (string schId in sheetSymbol.GetSymbolSchematicNames())
        {
            // Take(2) ends the lookup at the second match, since two matches already make the name
            // ambiguous; three matching files still give a list of two.
            var linkedSheets = ProjectUtils.FindLinkedSheetDetails(schId, deviceSheetsPaths, documentOptions)
                .Select(deviceDetails => deviceDetails.linkedSheetFilePath).Take(2).ToList();

            if (linkedSheets.Count == 2)
            {
                // Only the file name of the first match is used as the key, without its folder, so
                // symbols pointing at the same ambiguous name are grouped together.
                string deviceSheetName = PathHelper.GetFileName(linkedSheets[0]);

                if (!ambiguousDeviceSheetToSheetSymbols.TryGetValue(deviceSheetName, out List<SheetSymbol>? symbols))
                {
                    ambiguousDeviceSheetToSheetSymbols.Add(deviceSheetName, symbols = new List<SheetSymbol>());
                }

                symbols.Add(sheetSymbol);
            }
        }
    }

    public override void Finish()
    {
        // Runs after all symbols have been visited, so each violation lists every symbol collected
        // for that name.
        foreach (var deviceSheetEntry in ambiguousDeviceSheetToSheetSymbols)
        {
            AddViolation(new AmbiguousDeviceSheet(TErrorKind.eAmbiguousDeviceSheet, deviceSheetEntry.Key, deviceSheetEntry.Value),
                NoErcsCollectiveInfo.Empty);
        }
    }

    private Compilation.Model.CompiledData compiledData = null!;
    /// <summary>
    /// Keys compare ignoring case, so names that differ only in letter case share one list and one
    /// violation.
    /// </summary>
    private readonly Dictionary<string, List<SheetSymbol>> ambiguousDeviceSheetToSheetSymbols =
        new Dictionary<string, List<SheetSymbol>>(StringComparer.OrdinalIgnoreCase);

    private IReadOnlyList<SheetFolderInfo> deviceSheetsPaths = null!;

    private IReadOnlyCollection<IDocumentOptions> documentOptions = null!;
}
