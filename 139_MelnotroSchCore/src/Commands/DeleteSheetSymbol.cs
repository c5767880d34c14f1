/*
 * Deletes a sheet symbol: SheetSymbolDisconnect runs first with an empty id, then DeletePartBase
 * runs PartBaseDisconnect and the base delete, in that order.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteSheetSymbol : DeletePartBase
    {
        public DeleteSheetSymbol(Layer2Id sheetSymbolId) : base(sheetSymbolId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that is missing or not a sheet symbol skips every step.
            if (editHandler.GetObject(ObjectId) is SheetSymbol)
            {
                new SheetSymbolDisconnect(ObjectId, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
