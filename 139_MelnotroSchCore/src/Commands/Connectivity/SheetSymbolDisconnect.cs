/*
 * Command that unlinks a sheet symbol from its blankets, all or one, and in the all case from its
 * pin connections as well.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class SheetSymbolDisconnect : PartBaseDisconnect
    {
        private readonly Layer2Id blanketId;

        public SheetSymbolDisconnect(Layer2Id sheetSymbolId) :
            this(sheetSymbolId, Layer2Id.Empty)
        { }

        public SheetSymbolDisconnect(Layer2Id sheetSymbolId, Layer2Id blanketId) :
            base(sheetSymbolId)
        {
            this.blanketId = blanketId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // Only a SheetSymbol proceeds; objects of other PartBase types do nothing here.
            if (editHandler.GetObject(ObjectId) is not SheetSymbol sheetSymbol)
            {
                return;
            }

            // An Empty blanket id clears every blanket, passing the sheet symbol's id as
            // BlanketDisconnect's fifth argument, then base.Execute disconnects the pins.
            if (blanketId == Layer2Id.Empty)
            {
                foreach (Layer2Id blanketIdOfDisconnect in sheetSymbol.DisconnectBlankets())
                {
                    new BlanketDisconnect(blanketIdOfDisconnect, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, ObjectId).Execute(editHandler);
                }
                base.Execute(editHandler);
            }
            else
            {
                // A single blanket is told only if DisconnectBlanket returns true; pins are
                // untouched.
                if (sheetSymbol.DisconnectBlanket(blanketId))
                {
                    new BlanketDisconnect(blanketId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, ObjectId).Execute(editHandler);
                }
            }
        }
    }
}
