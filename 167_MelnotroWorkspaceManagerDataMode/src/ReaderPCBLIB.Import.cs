using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The library's reading that ReadLibrary calls and no file of the first commit held: each
    /// footprint of the library becomes a part of the document (its name as design item and
    /// symbol reference, its description), with its pads as the part's pins.
    /// </summary>
    partial class ReaderPCBLIB
    {
        private void Import_ComponentsFromLibrary(IPCB_Library aPCBLib)
        {
            for (int i = 0, count = aPCBLib.ComponentCount(); i < count; i++)
            {
                IPCB_LibComponent footprint = aPCBLib.GetComponent(i);
                if (footprint == null)
                    continue;
                var part = new Part(document)
                {
                    DesignItemID = footprint.GetState_Pattern() ?? string.Empty,
                    Description = footprint.GetState_Description() ?? string.Empty,
                };
                part.SymbolReference = part.DesignItemID;
                part.PartType = part.DesignItemID;
                part.CreatePCBEntity(footprint);
                Import_Pads(part, footprint);
                document.Parts.Add(part);
            }
        }

        private void Import_Pads(Part aPart, IPCB_LibComponent aFootprint)
        {
            IPCB_GroupIterator iterator = aFootprint.GroupIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.ePadObject));
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (!(primitive is IPCB_Pad pad))
                        continue;
                    var pin = new Pin(document)
                    {
                        PartId = 1,
                        ID = pad.GetState_Name(),
                        PinName = pad.GetState_Name(),
                        PinNumber = pad.GetState_Name(),
                        Part = aPart,
                    };
                    pin.CreatePCBEntity(pad);
                    aPart.AllPins.Add(pin);
                }
            }
            finally
            {
                aFootprint.GroupIterator_Destroy(ref iterator);
            }
        }
    }
}
