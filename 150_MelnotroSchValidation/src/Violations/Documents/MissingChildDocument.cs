/*
 * Reports a sheet symbol whose child sheet is missing. The message names the symbol's file name as
 * read raw, its designator and its location in the display system; path and objects come from
 * SheetSymbolViolationBase.
 */
using Melnotro.Sch.Core.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class MissingChildDocument : SheetSymbolViolationBase
    {
        public MissingChildDocument(SheetSymbol sheetSymbol) : base(TErrorKind.eErrorKind_MissingChildDocument, sheetSymbol)
        {
        }

        public override string Description()
        {
            var inFile = SheetSymbol.GetSymbolSchematicFileNameRaw();
            var childSheetName = SheetSymbol.GetDesignator();
            var loc = GetLocationInCorrectForm(SheetSymbol.Location, SheetSymbol.GetSchematicDisplaySystem());
            return $"Missing child-sheet in {inFile} in Symbol {childSheetName} at {loc}.";
        }
    }
}
