/*
 * Attaches a sheet entry to the sheet symbol found by id through the edit handler, then passes the
 * changed symbol back to the handler with AddOrUpdateObject.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class AddSheetEntry : Command
    {
        private readonly SheetEntry sheetEntry;
        private readonly Layer2Id sheetSymbolId;

        public AddSheetEntry(SheetEntry sheetEntry, Layer2Id sheetSymbolId)
        {
            this.sheetEntry = sheetEntry;
            this.sheetSymbolId = sheetSymbolId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that is missing or is not a sheet symbol makes the command do nothing.
            if (editHandler.GetObject(sheetSymbolId) is SheetSymbol sheetSymbol)
            {
                sheetSymbol.AddSheetEntry(sheetEntry);
                editHandler.AddOrUpdateObject(sheetSymbol);
            }
        }
    }
}
