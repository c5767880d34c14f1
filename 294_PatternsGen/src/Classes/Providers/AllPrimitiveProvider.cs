using PCB;

namespace PatternsGen.Classes.Providers;

/// <summary>
///     A class for capturing all primtives that will be used in a diaelectric pattern.
/// </summary>
internal class AllPrimitiveProvider : BasePrimitiveProvider
{
    public AllPrimitiveProvider(ProgramData data)
        : base(data)
    {
    }

    /// <summary>
    ///     Gets all pattern primitives.
    /// </summary>
    /// <param name="layers">Printed Electronics layer set.</param>
    /// <returns>Returns all pattern primitives</returns>
    public override List<IPCB_Primitive> CollectPrimitives(
        IPCB_LayerSet layers
    )
    {
        var primitives = new List<IPCB_Primitive>();

        // A board-wide iterator is used because every primitive on the given layers is wanted, not
        // an area.
        var iter = Data.Board.BoardIterator_Create();

        try
        {
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, PatternPrimsObjSet);
            iter.AddFilter_IPCB_LayerSet(layers);

            for (var prim = iter.FirstPCBObject();
                 prim != null;
                 prim = iter.NextPCBObject()
                )
            {
                if (!ConditionToAddPrimitive(prim))
                {
                    continue;
                }

                primitives.Add(prim);
            }
        }
        finally
        {
            // Destroyed in finally so a failing filter or condition does not leak the iterator.
            Data.Board.BoardIterator_Destroy(ref iter);
        }

        return primitives;
    }
}
