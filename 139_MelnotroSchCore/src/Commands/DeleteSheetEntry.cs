/*
 * Removes a sheet entry from the sheet symbol that owns it, after PinBaseDisconnect; the entry is
 * not passed to DeleteObject.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteSheetEntry : Command
    {
        private readonly Layer2Id sheetEntryId;

        public DeleteSheetEntry(Layer2Id sheetEntryId)
        {
            this.sheetEntryId = sheetEntryId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // A missing id, or an owner that is not a sheet symbol, skips both steps.
            if (editHandler.GetObject(sheetEntryId)?.OwnerObject is SheetSymbol sheetSymbol)
            {
                new PinBaseDisconnect(sheetEntryId).Execute(editHandler);
                sheetSymbol.RemoveSheetEntry(sheetEntryId);
            }
        }
    }
}
