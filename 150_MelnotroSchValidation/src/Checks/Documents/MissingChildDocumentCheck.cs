/*
 * Flags each sheet symbol for which no schematic entry in the project structure is a child of that
 * symbol. The entries are read once in Visit(CompiledData), which has to run before any
 * Visit(SheetSymbol).
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Documents;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Checks.Documents;

public class MissingChildDocumentCheck : SchematicViolationCheck
{
    public MissingChildDocumentCheck() : base(new[] { TErrorKind.eChildDocumentMissing })
    {
    }

    public override void Visit(CompiledData compiledData)
    {
        schematicEntriesWithIgnores = compiledData.ProjectStructure.GetSchematicEntriesWithIgnores();
    }

    public override void Visit(SheetSymbol sheetSymbol)
    {
        // Scans all entries for each symbol; if no entry names this symbol as its parent, the
        // child document counts as missing.
        bool missingChildDocument =
            schematicEntriesWithIgnores.Values.FirstOrDefault(schEntry =>
                schEntry.IsChildOfGivenSheetSymbol(sheetSymbol.Id)) == null;

        if (missingChildDocument)
        {
            var violation = new MissingChildDocument(sheetSymbol);
            // The suppression info is taken from the symbol itself, unlike the other document
            // checks, which pass an empty one.
            AddViolation(violation, Suppression.GetNoErcsCollectiveInfo(sheetSymbol));
        }
    }

    private IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntriesWithIgnores = null!;
}
