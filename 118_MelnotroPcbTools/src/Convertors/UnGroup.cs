/*
 * Dissolves group primitives such as components or polygons into loose child primitives on the
 * board. Run either handles the current selection (or the last clicked object when nothing is
 * selected) in a single pass, or loops while the user picks objects until location picking is
 * cancelled. Both paths keep only the requested object kinds, skip members of undissolved reuse
 * blocks, ask for confirmation, and call DoUnGroup. DoUnGroup replicates each child without its
 * owner links, registers the copies with the board, and unregisters the group.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using PCBInterfaces;
using RT_PCB;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using PCB;
using TObjectSet = RT_PCB.TObjectSet;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Common;
using static Melnotro.Pcb.DataModel.ProductFeatures.PCB;

namespace Melnotro.Pcb.Tools.Convertors
{
    public class UnGroup
    {
        /// HANDLE TO THE BOARD INTERFACE. BASIC ACCESS TO THE BOARD.
        private readonly PCBInterfaces.IPCB_Board2 iBoard;

        public UnGroup(Board board)
        {
            // This board interface handle is used only for ChooseLocation in interactive mode.
            iBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(board);
        }

        public static void Execute(Board board, bool aProcessSingle, TObjectSet aObjectKinds, string aConfirmString, IProcPrimitive preproc)
        {
            UnGroup converter = new UnGroup(board);
            converter.Run(board, aProcessSingle, aObjectKinds, aConfirmString, preproc);
        }

        public void Run(Board board, bool aProcessSingle, TObjectSet aObjectKinds, string aConfirmString, IProcPrimitive preproc)
        {
            int ax = 0;
            int ay = 0;

            SelectedObjects LocalSelection = board.SelectedObjects;

            // With aProcessSingle the condition is true without any prompt, and the loop returns
            // after one pass. Otherwise each iteration waits for the user to click a location, and
            // the loop ends when ChooseLocation returns false.
            while (aProcessSingle || iBoard.ChooseLocation(ref ax, ref ay, "Select Object"))
            {
                if (aProcessSingle)
                {
                    List<Group> SelectedGroups = [];

                    if (LocalSelection.Count() > 0)
                    {
                        int LocalSelection_Count = LocalSelection.Count();
                        for (int i = 0; i < LocalSelection_Count; i++)
                        {
                            Primitive? thisPrimitive = LocalSelection.At(i);
                            if (aObjectKinds.ContainsValue(thisPrimitive.ObjectID) && !Placement.Align.IsPrimitiveBelongToUndissolvedReuseBlock(thisPrimitive))
                            {
                                // The cast assumes every kind listed in aObjectKinds is a Group
                                // type.
                                SelectedGroups.Add((Group)thisPrimitive);
                            }
                        }
                    }
                    else
                    {
                        // With an empty selection, the object last clicked in the graphical view
                        // is used instead. If there is no view, prim is null and nothing is
                        // processed.
                        var prim = board.GraphicalView?.GetLastClickedObject(aObjectKinds, TEditingAction.eEdit_Toggle, null);
                        if (prim != null)
                        {
                            Primitive? thisPrimitive = Melnotro.Pcb.DataModel.Common.Utils.ConvertPrimitive<Primitive>(prim);
                            if (aObjectKinds.ContainsValue(thisPrimitive.ObjectID) && !Placement.Align.IsPrimitiveBelongToUndissolvedReuseBlock(thisPrimitive))
                            {
                                SelectedGroups.Add((Group)thisPrimitive);
                            }
                        }
                    }
                    if (SelectedGroups.Count > 0)
                    {
                        bool bDoIt = false;

                        // Test mode skips the prompt. Otherwise a single confirmation covers every
                        // chosen group, with a note appended when any of them is not moveable.
                        if (Melnotro.Pcb.DataModel.Common.AgileClient.InTestMode())
                        {
                            bDoIt = true;
                        }
                        else
                        {
                            bool isAllMoveable = true;

                            int SelectedGroupsCount = SelectedGroups.Count;

                            for (int i = 0; i < SelectedGroupsCount; i++)
                            {
                                isAllMoveable = isAllMoveable && SelectedGroups[i].Moveable();
                            }

                            string lockedPrimitiveMsg = !isAllMoveable ? "\r\n(There are locked primitives.)" : "";

                            bDoIt = DXP.Utils.ConfirmNoYes(aConfirmString + lockedPrimitiveMsg);
                        }

                        if (bDoIt)
                        {
                            // The document is marked changed once, before any group is dissolved.
                            board.SetState_DocumentHasChanged();

                            int SelectedGroupsCount = SelectedGroups.Count;

                            for (int i = 0; i < SelectedGroupsCount; i++)
                            {
                                DoUnGroup(board, SelectedGroups[i], preproc);
                            }
                        }
                    }
                }
                else
                {
                        // The layer set spans all layers, so the pick is not limited to a layer,
                        // and the user is asked to choose when several objects overlap the point.
                        RT_PCB.TLayerPartitionSet Layers = new RT_PCB.TLayerPartitionSet(RT_PCB.Consts.V7_AllLayers);
                        var prim = board.GraphicalView?.GetObjectAtXYAskUserIfAmbiguous(ax, ay, aObjectKinds, Layers, TEditingAction.eEdit_Toggle, null, false);
                        if (prim != null)
                        {
                            Primitive? thisPrimitive = Melnotro.Pcb.DataModel.Common.Utils.ConvertPrimitive<Primitive>(prim);
                            if (aObjectKinds.ContainsValue(thisPrimitive.ObjectID) && !Placement.Align.IsPrimitiveBelongToUndissolvedReuseBlock(thisPrimitive))
                            {
                                Group group = (Group)thisPrimitive;
                                // A locked group needs an extra yes. Answering no ends Run
                                // entirely, while declining the later confirmation only returns to
                                // picking.
                                if (group.Moveable() || DXP.Utils.ConfirmNoYes("This primitive is locked. Continue?"))
                                {
                                    board.SetState_DocumentHasChanged();

                                    if (DXP.Utils.ConfirmNoYes(aConfirmString))
                                    {
                                        DoUnGroup(board, group, preproc);
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                    }
                if (aProcessSingle)
                {
                    return;
                }
            }
        }

        private void DoUnGroup(Board board, Group group, IProcPrimitive preproc)
        {
            // The view is notified before anything changes. Then preproc, when given, acts on the
            // group's underlying implementation object.
            board.ViewManager?.ModifyPrimitive(group);

            if (preproc != null)
            {
                preproc.Invoke((Datalib0_intf.IPrimitiveImplementation)group.Implementation);
            }

            List<Primitive> pouringList = [];

            using (GroupIterator iterator = new GroupIterator(group))
            {
                Primitive? thisPrim = iterator.First();
                while (thisPrim != null)
                {
                    // Each child is copied rather than moved. The copy is cut loose from its
                    // polygon, component, coordinate, dimension and net links so it becomes a free
                    // primitive.
                    Primitive newPrimitive = thisPrim.Replicate(TCopyMode.eCopyObjects);
                    newPrimitive.SetInPolygon(false);
                    newPrimitive.vPolygon = null;
                    newPrimitive.SetInComponent(false);
                    newPrimitive.vComponent = null;
                    newPrimitive.SetInCoordinate(false);
                    newPrimitive.vCoordinate = null;
                    newPrimitive.SetInDimension(false);
                    newPrimitive.vDimension = null;
                    newPrimitive.SetInNet(false);
                    newPrimitive.vNet = null;
                    // The net is then restored by group type: component children keep their own
                    // net, and polygon children take the polygon's net. Any other group leaves the
                    // copy with no net.
                    switch (group.ObjectID)
                    {
                        case TObjectId.eComponentObject:
                            newPrimitive.vNet = thisPrim.vNet;
                            break;
                        case TObjectId.ePolyObject:
                            newPrimitive.vNet = group.vNet;
                            break;
                    }

                    // Without arc repour, region copies rebuild their shape from their contour.
                    // With arc repour, when preproc is given, original region children of a
                    // polygon are queued so they can be removed once the walk ends.
                    if (!Routing.ArcRepour)
                    {
                        if (newPrimitive.ObjectID == TObjectId.eRegionObject)
                        {
                            PolyRegion region = (PolyRegion)newPrimitive;
                            region.UpdateShapeFromContour();
                        }
                    }
                    else if (preproc != null && group.ObjectID == TObjectId.ePolyObject && thisPrim.ObjectID == TObjectId.eRegionObject)
                    {
                        pouringList.Add(thisPrim);
                    }

                    board.RegisterWithPrimaryWarehouse(newPrimitive);

                    board.ViewManager?.ModifyPrimitive(newPrimitive);

                    thisPrim = iterator.Next();
                }

                // These removals happen after the loop, so the group is not changed while
                // GroupIterator walks it. Unregistering the group afterwards leaves only the
                // registered copies on the board.
                foreach (Primitive p in pouringList) 
                {
                    group.CancelGroupWarehouseRegistration(p);
                    board.CancelPrimaryWarehouseRegistration(p);
                }

                board.CancelPrimaryWarehouseRegistration(group);
            }
        }
    }
}
