/*
 * Replicates a source fragment's component placement and copper onto a destination fragment on the
 * same board, and can start an interactive move of a fragment. ApplyTopology is the entry point:
 * it shows a busy cursor and brackets the work with PreProcess and PostProcess. Inside that
 * bracket it first strips the destination's copper through UnrouteFragment, then places each
 * mapped target component from a transformed copy of its source, and finally copies routed,
 * polygon and unrouted primitives. Primitives are copied grouped by net and then by union index.
 * Every copy is mirrored, then rotated, then offset, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Melnotro.Plugins.ReuseTopology.Utils;

namespace Melnotro.Plugins.ReuseTopology.PcbFragments
{
    internal static class PcbFragmentUtils
    {
        #region Constants

        private const uint PreviewBackgroundColor = 0x222222;

        private const int HourGlassCursor = -11;

        #endregion

        #region Properties

        /// <summary>
        /// Copper object kinds (via, track, arc, polygon, pad) used both to choose what
        /// UnrouteFragment removes and to filter what CopyPrimsToTargetBlock copies.
        /// </summary>
        public static RT_PCB.TObjectId[] ObjTypes { get; } =
        {
            RT_PCB.TObjectId.eViaObject,
            RT_PCB.TObjectId.eTrackObject,
            RT_PCB.TObjectId.eArcObject,
            RT_PCB.TObjectId.ePolyObject,
            RT_PCB.TObjectId.ePadObject
        };

        #endregion

        #region Methods
        /// <summary>
        /// Mirrors before rotating. When NeedFlip is set, GetPlacementParams has already added 180
        /// to RotationAngle, so the rotation step below also runs for a flip with no angle
        /// difference.
        /// </summary>
        public static void FlipAndRotatePrimitiveIfNecessary(RT_PCB.IPCB_Primitive primitive, PcbPlacementParams placementParams)
        {
            if (placementParams.NeedFlip)
            {
                // MirrorAxis is the source base component's X coordinate, as set by
                // GetPlacementParams.
                primitive.FlipXY(placementParams.MirrorAxis, RT_PCB.TMirrorOperation.eHMirror);

                // A polygon's child pieces are mirrored one by one and then forced onto the
                // polygon's layer after the flip, so the pour stays on the same layer as its
                // outline.
                if (primitive.GetState_ObjectID() == RT_PCB.TObjectId.ePolyObject)
                {
                    foreach (var child in (primitive as RT_PCB.IPCB_Group).GetPrimitives())
                    {
                        child.FlipXY(placementParams.MirrorAxis, RT_PCB.TMirrorOperation.eHMirror);

                        child.SetState_Layer(primitive.GetState_Layer()); ;
                    }
                }               
            }

            if (placementParams.NeedRotate)
            {
                // Rotates about the source base component's origin. Example: source base at 0°,
                // target base at 90° gives an angle of 90; if a flip is also needed the angle
                // becomes 270.
                primitive.RotateAroundByXY(
                placementParams.RotationCX,
                placementParams.RotationCY,
                placementParams.RotationAngle);
            }
        }

        /// <summary>
        /// Removes the destination fragment's existing copper from the board and records every
        /// removed object in RemovedPrims, so the fragment is empty before new copper is copied in.
        /// </summary>
        private static void UnrouteFragment(PcbFragment pcbFragment)
        {
            var pcbBoard = pcbFragment.PcbContext.Board.Primitive;

            foreach (var net in pcbFragment.LocalNets)
            {
                using (var iterator = net.Primitive.GetIterator())
                {
                    // Accordions of each local net go first; ToList takes a snapshot so removing
                    // objects from the board does not change the sequence being walked.
                    foreach (var accordion in net.Primitive.GetAccordions().ToList())
                    {
                        pcbBoard.RemovePCBObject(accordion);
                        pcbFragment.RemovedPrims.Add(accordion);
                    }

                    // remove all routing objects and polygons of the net that are not inside components or polygons
                    foreach (var prim in iterator.Where(x => ObjTypes.Contains(x.GetState_ObjectID()))
                                        .Concat(net.Primitive.GetPolys()).ToList())
                    {
                        // Objects owned by a component (its pads) or by a polygon (its pour
                        // pieces) are left in place; only free copper is removed.
                        if (!prim.GetState_InComponent() && !prim.GetState_InPolygon())
                        {
                            pcbBoard.RemovePCBObject(prim);
                            pcbFragment.RemovedPrims.Add(prim);
                        }

                    }
                }
            }

            //Fragment may not contain a similar fragment, but may connect to 
            //pads in the fragment, that belong to a differet fragment
            var allPads = pcbFragment.Components.SelectMany(x => x.Pads).Where(x => !pcbFragment.LocalNets.Contains(x.Net));

            // Copper reached from pads on non-local nets is gathered into a set, so copper shared
            // by several pads is removed only once.
            HashSet<RT_PCB.IPCB_Primitive> primsConnectedByCopper = new HashSet<RT_PCB.IPCB_Primitive>();

            foreach (var pad in allPads)
            {
                var conList = pad.Primitive.GetPrimsConnectedByCopper();
                primsConnectedByCopper.UnionWith(conList);
            }

            // The union indexes of that copper are used to pull in the accordions of the same
            // unions, so those are removed together with their members.
            List<int> unionList = primsConnectedByCopper.Select(x => x.GetState_UnionIndex()).Distinct().ToList();

            primsConnectedByCopper.UnionWith(pcbBoard.GetAccordions(unionList));

            foreach (var prim in primsConnectedByCopper)
            {
                if (!prim.GetState_InComponent() && !prim.GetState_InPolygon())
                {
                    pcbBoard.RemovePCBObject(prim);
                    pcbFragment.RemovedPrims.Add(prim);
                }
            }
        }

        /// <summary>
        /// Returns null when the board is not a union manager, when the group is empty, or when the
        /// first primitive's union is not an accordion. Otherwise it returns a full copy of that
        /// union carrying a fresh index, which the caller must still transform and add to the
        /// board.
        /// </summary>
        public static RT_PCB.IPCB_SmartUnionObject GetOrCreateTargetUnion(RT_PCB.IPCB_Board board, IEnumerable<RT_PCB.IPCB_Primitive> primWithSameUnionIndex)
        {
            var unionManager = board as RT_PCB.IPCB_BoardUnionManager;
            if (unionManager == null)
            {
                return null;
            }
            if (primWithSameUnionIndex.Count() == 0)
            {
                return null;
            }
            // Only the first primitive is read, because the caller groups primitives by union
            // index and all members share it.
            var sourcePrim = primWithSameUnionIndex.First();
            var sourceUnion = unionManager.GetSmartUnionByIndex(sourcePrim.GetState_UnionIndex());

            //check if there is a union
            if (sourceUnion as RT_PCB.IPCB_Accordion == null)
            {
                return null;
            }
            else
            {
                var repliactedUnion = (sourceUnion as PCBInterfaces.IPCB_Primitive3).Replicate_FullCopy();
                // An unused index of the same union type keeps the copy from merging with the
                // source union.
                repliactedUnion.SetState_UnionIndex(unionManager.GetUnusedUnionIndexForSmartUnion(sourceUnion.GetState_UnionType()));
                return repliactedUnion as RT_PCB.IPCB_SmartUnionObject;
            }
        }

        /// <summary>
        /// Copies one union-index group. If an accordion copy exists, it is transformed like its
        /// members and added first, and each copied member joins it and takes its index. addedPrims
        /// then receives only the union object; without a union it receives every copied primitive.
        /// </summary>
        private static void ApplyTopoByUnion(RT_PCB.IPCB_Board board, IEnumerable<RT_PCB.IPCB_Primitive> primWithSameUnionIndex, 
            PcbPlacementParams placementParams, RT_PCB.IPCB_Net targetNet, ICollection<RT_PCB.IPCB_Primitive> addedPrims, bool preview)
        {
            RT_PCB.IPCB_SmartUnionObject targetUnion = GetOrCreateTargetUnion(board, primWithSameUnionIndex);

            //smart union has been created in the target fragment - new union must be created
            if (targetUnion != null)
            {
                FlipAndRotatePrimitiveIfNecessary(targetUnion, placementParams);
                targetUnion.MoveByXY(placementParams.OffsetX, placementParams.OffsetY);
                targetUnion.SetState_Net(targetNet);
                (targetUnion as PCBInterfaces.IPCB_Primitive3).SetState_XSizeYSize();
                board.AddPCBObject(targetUnion);
            }

            // The first copied member is kept so that, once all members exist, the union's net can
            // be refreshed from it.
            RT_PCB.IPCB_Primitive targetUnionHook = null;

            foreach (var sourcePrim in primWithSameUnionIndex)
            {
                // Works on a full clone, so the source primitive is never moved.
                var targetPrim = (sourcePrim as PCBInterfaces.IPCB_Primitive3).Replicate_FullCopy();

                FlipAndRotatePrimitiveIfNecessary(targetPrim, placementParams);
                targetPrim.MoveByXY(placementParams.OffsetX, placementParams.OffsetY);
                targetPrim.SetState_Net(targetNet);

                if (targetUnion != null)
                {
                    targetUnion.RegisterWithGroupWarehouse(targetPrim);
                    targetPrim.SetState_UnionIndex(targetUnion.GetState_UnionIndex());
                }

                if (sourcePrim.GetState_ObjectID() == RT_PCB.TObjectId.ePolyObject)
                {
                    var sourcePoly = sourcePrim as RT_PCB.IPCB_Polygon;

                    //polygon needs to be rebuilt otherwise polygon appears as hole, and does not react to dragging polyon outline
                    if (!preview && sourcePoly.GetState_Poured())
                    {
                        (targetPrim as PCBInterfaces.IPCB_Polygon2).Rebuild();
                    }
                }

                (targetPrim as PCBInterfaces.IPCB_Primitive3).SetState_XSizeYSize();

                board.AddPCBObject(targetPrim);

                // The first member is recorded as the hook.
                if (targetUnionHook == null)
                {
                    targetUnionHook = targetPrim;
                }

                // With a union, members are not reported individually; the union itself is added
                // at the end instead.
                if (targetUnion == null)
                {
                    addedPrims.Add(targetPrim);
                }
            }

            if (targetUnion != null)
            {
                if (targetUnion as RT_PCB.IPCB_Accordion != null && targetUnionHook != null)
                {
                    (targetUnion as RT_PCB.IPCB_Accordion).UpdateNetByPrimitive(targetUnionHook);
                }

                addedPrims.Add(targetUnion);
            }
        }

        /// <summary>
        /// Keep Text-Content and Text-Layout from target text object
        /// </summary>
        /// <param name="sourceText"></param>
        /// <param name="targetText"></param>
        private static void ApplyTextFormat(RT_PCB.IPCB_Text sourceText, RT_PCB.IPCB_Text targetText)
        {
            // Saves the target's own string and owning component, copies every other property
            // except location from the source, then restores the two.
            string text = targetText.GetState_Text();
            RT_PCB.IPCB_Component comp = targetText.GetState_Component();

            // The default shift is the distance between the two texts. When both texts belong to
            // components, it becomes the distance between the component origins instead. Example:
            // source component at (1000,2000), target at (5000,2000) gives dx=4000, dy=0.
            int dx = targetText.GetState_XLocation() - sourceText.GetState_XLocation();
            int dy = targetText.GetState_YLocation() - sourceText.GetState_YLocation();

            (sourceText as PCBInterfaces.IPCB_Primitive3).CopyTo(targetText, RT_PCB.TCopyMode.eCopyMode_NoLocation);

            targetText.SetState_Text(text);
            targetText.SetState_Component(comp);

            if (sourceText.GetState_Component() != null && targetText.GetState_Component() != null)
            {
                dx = targetText.GetState_Component().GetState_XLocation() - sourceText.GetState_Component().GetState_XLocation();
                dy = targetText.GetState_Component().GetState_YLocation() - sourceText.GetState_Component().GetState_YLocation();
            }

            targetText.MoveByXY(dx, dy);
            targetText.SetState_XSizeYSize();
        }

        /// <summary>
        /// Puts the target component on the source's layer and flip state at the source location
        /// plus (dx,dy). It then rotates the target by the angle difference, so the target ends at
        /// the source rotation. Example: source at 90°, target at 30° gives RotateBy(60).
        /// </summary>
        public static void ApplyComponentTopology(
            int dx, int dy, ReplicationOptions options, RT_PCB.IPCB_Component sourceComp, RT_PCB.IPCB_Component targetComp)
        {
            targetComp.SetState_Layer(sourceComp.GetState_Layer());
            targetComp.SetState_FlippedOnLayer(sourceComp.GetState_FlippedOnLayer());
            targetComp.MoveToXY(sourceComp.GetState_XLocation() + dx, sourceComp.GetState_YLocation() + dy);
            targetComp.RotateBy(sourceComp.GetState_Rotation() - targetComp.GetState_Rotation());

            // Visibility and auto-position flags are copied before the designator and comment
            // texts are reformatted.
            if (options.HasFlag(ReplicationOptions.CopyDesignatorAndCommentFormatting))
            {
                targetComp.SetState_NameOn(sourceComp.GetState_NameOn());
                targetComp.SetState_NameAutoPos(sourceComp.GetState_NameAutoPos());

                targetComp.SetState_CommentOn(sourceComp.GetState_CommentOn());
                targetComp.SetState_CommentAutoPos(sourceComp.GetState_CommentAutoPos());

                //Keep original component's Designator objects
                ApplyTextFormat(sourceComp.GetState_Name(), targetComp.GetState_Name()); //Designator

                ApplyTextFormat(sourceComp.GetState_Comment(), targetComp.GetState_Comment());  //Comment
            }
        }

        /// <summary>
        /// Copies the source fragment's primitive sets to the board as the options select; unrouted
        /// objects are copied after routed copper.
        /// </summary>
        private static void ApplyPrimTopology(RT_PCB.IPCB_Board board, 
            PcbFragmentMapping pcbFragmentMapping, PcbPlacementParams placementParams, ReplicationOptions options, bool preview)
        {
            if (options.HasFlag(ReplicationOptions.CopyRoutedNets))
            {
                // Order seems important (propagate union status during copying) and does not work the other way round
                CopyPrimsToTarget(board, pcbFragmentMapping, placementParams, pcbFragmentMapping.SrcFragment.RoutedPrims, preview);
                CopyPrimsToTarget(board, pcbFragmentMapping, placementParams, pcbFragmentMapping.SrcFragment.RoutedPolys, preview);
            }

            if (options.HasFlag(ReplicationOptions.CopyUnroutedObjects))
            {
                CopyPrimsToTarget(board, pcbFragmentMapping, placementParams, pcbFragmentMapping.SrcFragment.UnroutedPrims, preview);
            }
        }

        /// <summary>
        /// Copies ( applies topography) to target the group of  primitives from fragment to target block
        /// Component Extended Pads are ignored
        /// </summary>
        private static void CopyPrimsToTarget(RT_PCB.IPCB_Board board, PcbFragmentMapping pcbFragmentMapping, 
            PcbPlacementParams placementParams, IEnumerable<RT_PCB.IPCB_Primitive> pcbObjectsToCopy, bool preview)
        {
            // A null set means there is nothing to copy.
            if (pcbObjectsToCopy == null)
            {
                return;
            }

            // Each source net's primitives are copied as one group. Outside preview, the net is
            // translated through SrcNetMappings; a net with no mapping keeps the source net. In
            // preview the copies get a null net.
            foreach (var group in pcbObjectsToCopy.GroupBy(x => x.GetState_Net()))
            {
                RT_PCB.IPCB_Net dstNet = null;

                if (!preview)
                {
                    dstNet = group.Key;

                    if (dstNet != null)
                    {
                        // Wraps the raw net so it can be used as a key into SrcNetMappings.
                        var pcbNet = pcbFragmentMapping.SrcFragment.PcbContext.GetNet(dstNet);

                        if (pcbFragmentMapping.SrcNetMappings.ContainsKey(pcbNet))
                        {
                            dstNet = pcbFragmentMapping.SrcNetMappings[pcbNet].DstNet.Primitive;
                        }
                    }
                }

                CopyPrimsToTargetBlock(placementParams, board, dstNet, group.AsEnumerable(), pcbFragmentMapping, preview);
            }
        }

        /// <summary>
        /// Skips component- and polygon-owned objects, because they come with their owner.
        /// Primitives with no union share one index and fall into one group; GetOrCreateTargetUnion
        /// returns null for that group, so its members are copied one by one.
        /// </summary>
        private static void CopyPrimsToTargetBlock(PcbPlacementParams placementParams, RT_PCB.IPCB_Board board, RT_PCB.IPCB_Net targetnet,
            IEnumerable<RT_PCB.IPCB_Primitive> connectedPrims, PcbFragmentMapping pcbFragmentMapping, bool preview = false)
        {
            // by UnionIndex to handle accordion primitives correctly             
            IEnumerable<IGrouping<int, RT_PCB.IPCB_Primitive>> targetPrimGroup = connectedPrims
                .ToList().Where(x => ObjTypes.Contains(x.GetState_ObjectID()))
                .Where(x => !x.GetState_InComponent() && !x.GetState_InPolygon())
                .GroupBy(x => x.GetState_UnionIndex()); // 1 actual union + n no unions ->  (n+1) changed non-comp prims  

            foreach (IGrouping<int, RT_PCB.IPCB_Primitive> unionItem in targetPrimGroup)
            {
                // Copies all Designated prims in unionItem. If union item is unused (SmartUnionNone) applies topology by prim (independently).
                List<RT_PCB.IPCB_Primitive> addedPrims = new List<RT_PCB.IPCB_Primitive>();
                PcbFragmentUtils.ApplyTopoByUnion(board, unionItem, placementParams, targetnet, addedPrims, preview);

                // Only real (non-preview) copies are recorded as the destination fragment's
                // non-component primitives.
                if (!preview)
                {
                    foreach (var addedPrim in addedPrims)
                    {
                        pcbFragmentMapping.DstFragment.NonCompPrims.Add(addedPrim);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the client API is unavailable; it must be paired with EndHourGlass.
        /// </summary>
        private static void BeginHourGlass()
        {
            var clientApi = DXP.GlobalVars.Client.GetClientAPI();
            clientApi?.BeginCursor(HourGlassCursor);
        }

        private static void EndHourGlass()
        {
            var clientApi = DXP.GlobalVars.Client.GetClientAPI();
            clientApi?.EndCursor();
        }

        /// <summary>
        /// Unrouting runs before anything is placed, so old destination copper is gone before the
        /// new copper arrives. PostProcess and EndHourGlass are in the finally block, so they run
        /// even when placement throws.
        /// </summary>
        public static void ApplyTopology(
            PcbFragmentMapping pcbFragmentMapping, PcbPlacementParams placementParams, ReplicationOptions options)
        {
            BeginHourGlass();
            var PCBServer = PCB.GlobalVars.PCBServer;
            PCBServer.PreProcess();

            try
            {
                RT_PCB.IPCB_Board pcbBoard = pcbFragmentMapping.DstFragment.PcbContext.Board.Primitive;

                // unroute everything, including the copper connected to fragments pads
                UnrouteFragment(pcbFragmentMapping.DstFragment);

                if (options.HasFlag(ReplicationOptions.CopyComponentPlacement))
                {
                    // Each source component is cloned with its children, and the clone is mirrored
                    // and rotated to serve as the template for its target. The clone is destroyed
                    // in the finally block.
                    foreach (var componentMapping in pcbFragmentMapping.SrcComponentMappings.Values)
                    {
                        RT_PCB.IPCB_Component sourceComp = componentMapping.SrcComponent.Primitive;
                        RT_PCB.IPCB_Component targetComp = componentMapping.DstComponent.Primitive;

                        //InteractivePlacement bypasses Matchedprimitivelocations
                        if (!options.HasFlag(ReplicationOptions.UseTheInteractivePlacement))
                        {
                            // BeginModify and EndModify test the same option, so they are always
                            // paired.
                            targetComp.BeginModify();
                        }

                        //Replicate source component
                        RT_PCB.IPCB_Primitive temporary = sourceComp.ReplicateWithChildren();

                        try
                        {
                            FlipAndRotatePrimitiveIfNecessary(temporary, placementParams);
                            PcbFragmentUtils.ApplyComponentTopology(placementParams.OffsetX, placementParams.OffsetY, options, temporary as RT_PCB.IPCB_Component, targetComp);
                        }
                        finally
                        {
                            if (!options.HasFlag(ReplicationOptions.UseTheInteractivePlacement))
                            {
                                targetComp.EndModify();
                            }

                            PCBServer.DestroyPCBObject(ref temporary);
                        }
                    }
                }

                // Always a real copy, never a preview.
                ApplyPrimTopology(pcbBoard, pcbFragmentMapping, placementParams, options, false);
            }
            finally
            {
                PCBServer.PostProcess();
                EndHourGlass();
            }
        }

        /// <summary>
        /// Entering into interactive mode of moving fragment
        /// </summary>
        public static bool MoveFragmentInteractively(PcbFragment pcbFragment, int originX, int originY)
        {
            // Selects the fragment and sets the board cursor to the origin before launching the
            // move.
            var pcbBoard = pcbFragment.PcbContext.Board.Primitive;
            pcbFragment.SelectFragment();
            pcbBoard.SetState_XCursor(originX);
            pcbBoard.SetState_YCursor(originY);

            RT_ClientServerInterface.IServerDocumentView docView = DXP.GlobalVars.Client.GetCurrentView();

            // The same builder carries parameters in and the result back out.
            string pServerStr = $"Object=Selection|OriginX={originX}|OriginY={originY}";
            var sb = new System.Text.StringBuilder(pServerStr);

            (DXP.GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)
                ?.SendMessage(new System.Text.StringBuilder("PCB:MoveObject"), sb, pServerStr.Length, docView);

            //Interactive Move gets canceled, if you click outside the board area
            if (sb.ToString().Contains($"RESULT=False"))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sets the net of every child object of the component to null.
        /// </summary>
        internal static void ClearNetInComponent(RT_PCB.IPCB_Component comp)
        {
            using (var iterator = comp.GetIterator())
            {
                foreach (var child in iterator)
                {
                    child.SetState_Net(null);
                }
            }
        }

        #endregion
    }
}
