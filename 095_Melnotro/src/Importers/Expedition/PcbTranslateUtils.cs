/*
 * Creates empty board objects and design rules through the global PCB server, and measures the
 * extent of a component group. Each Build method asks one factory for a new object of one kind and
 * casts it to the matching interface. It throws InvalidOperationException instead of returning
 * null, so callers can use the result without checking it. BoundingBox walks a group with an
 * iterator limited to signal, silkscreen, mask and multi layers, and merges each primitive's
 * rectangle. The current board is kept in a static field that SetCurrentPcbBoard sets and that all
 * code in the process shares.
 */
using Basic;
using RT_PCB;
using System;

namespace Melnotro.Importers.Expedition
{
    public static class PcbTranslateUtils
    {
        /// <summary>
        /// Because this is static, setting it for one import replaces the reference for every
        /// reader.
        /// </summary>
        public static IPCB_Board Gv_Board;

        public static int ConvertToCoord(double n)
        {
            return 0;
        }

        /// <summary>
        /// Stores the reference without checking it, so passing null clears the current board.
        /// </summary>
        public static void SetCurrentPcbBoard(IPCB_Board board)
        {
            Gv_Board = board;
        }
        
        /// <summary>
        /// A null result from the factory and an object of another interface both end in
        /// InvalidOperationException through the as cast and ?? throw. The builders below repeat
        /// this pattern.
        /// </summary>
        public static IPCB_Track BuildADTrack()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eTrackObject)) as IPCB_Track) ?? throw new InvalidOperationException();
        }

        public static IPCB_Arc BuildADArc()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eArcObject)) as IPCB_Arc) ?? throw new InvalidOperationException();
        }

        public static IPCB_Component BuildADComp()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eComponentObject)) as IPCB_Component) ?? throw new InvalidOperationException();
        }

        public static IPCB_Net BuildADNet()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eNetObject)) as IPCB_Net) ?? throw new InvalidOperationException();
        }

        public static IPCB_Pad BuildADPad()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.ePadObject)) as IPCB_Pad) ?? throw new InvalidOperationException();
        }

        public static IPCB_Polygon BuildADPolygon()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.ePolyObject)) as IPCB_Polygon) ?? throw new InvalidOperationException();
        }

        public static IPCB_SplitPlane BuildADSplitPlane()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eSplitPlaneObject)) as IPCB_SplitPlane) ?? throw new InvalidOperationException();
        }

        public static IPCB_Region BuildADRegion()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eRegionObject)) as IPCB_Region) ?? throw new InvalidOperationException();
        }

        public static IPCB_Text BuildADText()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eTextObject)) as IPCB_Text) ?? throw new InvalidOperationException();
        }

        public static IPCB_ComponentBody BuildADComponentBody()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eComponentBodyObject)) as IPCB_ComponentBody) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Unlike the object builders, this calls the server's class factory directly and asks for
        /// a class whose members are nets. No cast is applied, so only a null result triggers the
        /// exception.
        /// </summary>
        public static IPCB_ObjectClass BuildADObjectClass()
        {
            return (PCB.GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMember_Net)) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Rules come from PCBRuleFactory, keyed by rule kind, rather than from the object factory.
        /// The three rule builders differ only in the kind and in the interface they cast to.
        /// </summary>
        public static IPCB_ClearanceConstraint BuildPCBClearanceRule()
        {
            return (PCB.GlobalVars.PCBServer.PCBRuleFactory((TRuleKind.eRule_Clearance)) as IPCB_ClearanceConstraint) ?? throw new InvalidOperationException();
        }

        public static IPCB_ConfinementConstraint BuildADConfinementConstraint()
        {
            return (PCB.GlobalVars.PCBServer.PCBRuleFactory((TRuleKind.eRule_Confinement)) as IPCB_ConfinementConstraint) ?? throw new InvalidOperationException();
        }

        public static IPCB_MaxMinHeightConstraint BuildADHeightConstraint()
        {
            return (PCB.GlobalVars.PCBServer.PCBRuleFactory((TRuleKind.eRule_MaxMinHeight)) as IPCB_MaxMinHeightConstraint) ?? throw new InvalidOperationException();
        }

        public static IPCB_DifferentialPair BuildADDifferentialPair()
        {
            return (Common.Utils.CommonUtils.PCBObjectFactory((PCB.GlobalVars.PCBServer), (TObjectId.eDifferentialPairObject)) as IPCB_DifferentialPair) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns the union of the bounding rectangles of the group's primitives on the filtered
        /// layers. A group with no such primitives yields the rectangle from RectUtils.CreateEmpty
        /// unchanged.
        /// </summary>
        public static TCoordRect BoundingBox(IPCB_Group aDCompObj)
        {
            TCoordRect aRect = Common.Utils.Geometry.RectUtils.CreateEmpty();
            IPCB_GroupIterator iterator;
            iterator = aDCompObj.GroupIterator_Create();
            try
            {
                // The layer filter holds signal, silkscreen, solder mask, paste mask and multi
                // layers, built by extending one V7 set step by step. Primitives on other layers
                // do not widen the box.
                var v7_layers = Common.Utils.EnumSetUtils.Extend(Common.Utils.EnumSetUtils.Extend(Common.Utils.EnumSetUtils.Extend(Common.Utils.EnumSetUtils.Extend(Common.Utils.EnumSetUtils.CreateSet(RT_PCB.Consts.V7_SignalLayers), PCB.PCBConstant.V7SilkscreenLayers), RT_PCB.Consts.V7_SolderMaskLayers), RT_PCB.Consts.V7_PasteMaskLayers), RT_PCB.Consts.V7_MultiLayers);
                // The iterator filter takes a TV6_LayerSet, so the V7 set is converted first.
                // AddFilter_LayerSet takes the set by ref.
                TV6_LayerSet v6_layers = Common.Utils.V7LayerHelper.ToTV6Set(v7_layers);
                iterator.AddFilter_LayerSet(ref v6_layers);
                IPCB_Primitive prim = iterator.FirstPCBObject();
                while (prim != null)
                {
                    // Each primitive's rectangle is merged into the running aRect.
                    aRect = Common.Utils.Geometry.RectUtils.Add(aRect, prim.BoundingRectangle());
                    prim = iterator.NextPCBObject();
                }
            }
            finally
            {
                // This runs even if a primitive call throws, so the iterator the group created is
                // always handed back to the group for destruction.
                aDCompObj.GroupIterator_Destroy(ref iterator);
            }
            return aRect;
        }
    }
}
