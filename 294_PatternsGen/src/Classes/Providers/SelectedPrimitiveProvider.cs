namespace PatternsGen.Classes.Providers;
using PCB;
using System.Collections.Generic;
/// <summary>
/// Collects the primitives from the board's current selection that pass the base class's filter and
/// lie on one of the requested layers.
/// </summary>
class SelectedPrimitiveProvider : BasePrimitiveProvider
{
    public SelectedPrimitiveProvider(ProgramData data) : base(data) { }
    public override List<IPCB_Primitive> CollectPrimitives(IPCB_LayerSet layers)
    {
        List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
        // Selected objects are read by index, so the returned list keeps the selection order and
        // is empty when nothing is selected.
        for (int i = 0; i < Data.Board.SelectedObjectsCount(); i++)
        {
            IPCB_Primitive prim = IPCB_BoardHelper.GetState_SelectecObject(Data.Board, i);
            // The layer check only runs for primitives that first pass ConditionToAddPrimitive.
            if (ConditionToAddPrimitive(prim) && layers.Contains(new V7_Layer(IPCB_PrimitiveHelper.GetState_Layer(prim))))
            {
                primitives.Add(prim);
            }
        }
        return primitives;
    }
}
