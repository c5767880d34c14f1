/*
 * Command that links a blanket and a sheet symbol to each other, recording the link on both
 * objects.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class BlanketSheetSymbolConnect : ConnectObjects
    {
        private readonly Layer2Id blanketId;
        private readonly Layer2Id sheetSymbolId;

        public BlanketSheetSymbolConnect(Layer2Id blanketId, Layer2Id sheetSymbolId)
        {
            this.blanketId = blanketId;
            this.sheetSymbolId = sheetSymbolId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(blanketId) is not Blanket blanket)
            {
                return;
            }

            if (editHandler.GetObject(sheetSymbolId) is not SheetSymbol sheetSymbol)
            {
                return;
            }

            // Reached only when both ids resolved to the expected types, so a failed lookup leaves
            // neither object linked.
            blanket.ConnectSheetSymbol(sheetSymbolId);
            sheetSymbol.ConnectBlanket(blanketId);
        }
    }
}
