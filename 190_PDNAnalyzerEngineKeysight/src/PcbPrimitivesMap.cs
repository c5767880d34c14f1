using PCB;
using PDNAnalyzer.Contracts.Helpers;
using RT_PCB;
using System.Collections.Generic;

namespace PDNAnalyzer.Engine.Keysight;

/// <summary>
/// The board's primitives of one kind by their unique id, read once, so the data model's pins and
/// components (which hold the unique ids of their pads and components) find their primitives.
/// </summary>
internal class PcbPrimitivesMap
{
    private readonly Dictionary<string, IPCB_Primitive> primitives = new Dictionary<string, IPCB_Primitive>();

    public PcbPrimitivesMap(IPCB_Board board, TObjectId objectId)
    {
        foreach (var primitive in board.GetBoardObjects(null, null, objectId))
        {
            var uniqueId = primitive.GetState_UniqueId();
            if (uniqueId != null && !primitives.ContainsKey(uniqueId))
                primitives.Add(uniqueId, primitive);
        }
    }

    public IPCB_Primitive GetPrimitiveByUniqueId(string uniqueId)
    {
        return uniqueId != null && primitives.TryGetValue(uniqueId, out var primitive) ? primitive : null;
    }
}
