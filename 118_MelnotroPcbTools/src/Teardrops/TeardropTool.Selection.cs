using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.Tools.Teardrops;

public static partial class TeardropTool
{
    /// <summary>
    /// Removes the teardrops of the selected pads, vias, tracks and arcs (as the board's teardrop
    /// options choose them); library documents are skipped.
    /// </summary>
    static void RemoveTearDropsOnSelected(Board aBoard)
    {
        if (aBoard.IsLibrary)
            return;
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.SilentMode = true;
        fTeardropBuilder.RemoveDropsOnSelected(new TObjectSet(TObjectId.ePadObject, TObjectId.eViaObject, TObjectId.eTrackObject, TObjectId.eArcObject));
        fTeardropBuilder.FlushFilletList();
    }
}
