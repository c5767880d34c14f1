/*
 * Removes or restores the unused pads on vias and pads of a board, using options the user chooses
 * in a dialog. Execute builds an instance and calls Run. Run shows the dialog and then passes
 * RemoveUnusedPads to the board's via and pad walkers. For each primitive, a replica and its stack
 * layers are captured first. The removed-pads data per layer is compared afterwards, so the
 * modification is committed only when something actually changed and is cancelled otherwise.
 */
using System.Collections.Generic;
using Basic;
using Melnotro.Pcb.DataModel.Wrappers;
using PCB;
using PCBInterfaces;
using PCBCore___OLE__coclasses_;
using RT_PCB;
using xPCBTypes;
using PcbDlgTypes;
using RT_ClientServerInterface;

namespace Melnotro.Pcb.Tools.PadTools;

public class UnusedPadsRemoval
{
    private readonly Board board;

    /// <summary>
    /// Filled by the dialog in Run and read by every RemoveUnusedPads callback, so the callbacks
    /// rely on Run having set it first.
    /// </summary>
    private TUnusedPadsOptions options;



    public static void Execute(Board board)
    {
        var lTool = new UnusedPadsRemoval(board);
        lTool.Run();
    }

    public UnusedPadsRemoval(Board board)
    {
        this.board = board;
    }


    public void Run()
    {
        var dialogManager = ((IPCBServerModule)GlobalVars.PCBServer).GetState_UIManager();

        // Nothing is processed unless the dialog returns true; vias are handled before pads when
        // both are chosen.
        if(dialogManager.RunRemoveUnusedPadsOptions(out options))
        { 
            if (options.ProcessVias)
                board.ProcessAllVias(RemoveUnusedPads);

            if (options.ProcessPads)
                board.ProcessAllPads(RemoveUnusedPads);
        }

    }


    private void RemoveUnusedPads(Primitive primitive)
    {

        // With OnlySelected set, unselected primitives are left untouched and no modification is
        // opened for them.
        if (options.OnlySelected && !primitive.Selected) return;

        //Skip back drilled vias
        if (primitive.ObjectID == TObjectId.eVia && ((Via)primitive).IsBackDrill) return;

        StackObject oldState = null;
        var layers = new List<TV7_Layer>();

        // oldState stays null when the primitive has no owner board; HasChanges then reports no
        // change and the edit below is cancelled.
        GetOldStateIfAvailable(ref oldState, (StackObject)primitive, layers);

        primitive.BeginModify(true);
        try
        {
            // Mode 0 removes, mode 1 restores, and mode 2 restores first so that removal is
            // recomputed from the full pad set; any other value matches no case and changes
            // nothing.
            switch (options.Mode)
            {
                case 0:

                    //remove unused pads
                    ((StackObject)primitive).RemoveUnusedPads(options.PreserveStartEnd);
                    break;
                case 1:

                    //restore unused pads
                    ((StackObject)primitive).RestoreUnusedPads();
                    break;
                case 2:

                    //restore and remove unused pads
                    ((StackObject)primitive).RestoreUnusedPads();
                    ((StackObject)primitive).RemoveUnusedPads(options.PreserveStartEnd);
                    break;
            }

            if (primitive.ObjectID == TObjectId.ePad)
            {
                ((Pad)(StackObject)primitive).InvalidateCache();
            }
        }
        finally
        {
            // Runs even if the switch throws, so an opened modification is always either ended or
            // cancelled.
            if (HasChanges(oldState, (StackObject)primitive, layers))
            {
                primitive.EndModify();
            }
            else
            {
                primitive.CancelModify(true);
            }
        }

        oldState?.Dispose();
        oldState = null;
    }

    /// <summary>
    /// Reports true on the first stack layer whose removed-pad flag differs between the replica and
    /// the edited primitive; a null replica or an empty layer list gives false.
    /// </summary>
    private static bool HasChanges(StackObject state, StackObject pad, IEnumerable<TV7_Layer> layers)
    {
        if (state == null)
            return false;

        var oldRemovedPads = state.RemovedPads;
        var newRemovedPads = pad.RemovedPads;

        foreach (var layer in layers)
            if (oldRemovedPads.GetProperty_Data(layer) != newRemovedPads.GetProperty_Data(layer))
                return true;

        return false;
    }

    /// <summary>
    /// Leaves aState null and the layer list empty for a primitive with no owner board; otherwise
    /// it stores a replica and every layer from the board's stack layer iterator.
    /// </summary>
    private static void GetOldStateIfAvailable(ref StackObject aState, StackObject prim, List<TV7_Layer> layers)
    {
        if (prim.OwnerBoard == null)
            return;

        aState = (StackObject)prim.Replicate(default(TCopyMode));

        var it = prim.StackLayerIterator(prim.OwnerBoard);
        while (it.Next())
            layers.Add(it.Layer());
    }


}
