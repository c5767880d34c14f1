/*
 * Reads layer sections from a parsed job-preferences reader, builds a layer stackup, a
 * signal-layer list, a user (mechanical) layer list and drill pairs from them, and then writes
 * that stackup onto a PCB board. CreateLayers must run first. It fills fLayerStackup by each
 * item's FIndex, adds data to each entry from further sections, sorts out layer types, assigns
 * target board layers and collects drill pairs, and each step relies on the ones before it.
 * ApplyLayerMap may then override target layers by name. ImportToAD rebuilds the board's physical
 * stack, core, mechanical pairs and names, and drill pairs. The public lookups turn the job's
 * layer numbers into board layers for the rest of the importer.
 */
#region User references

using System;
using System.Collections;
using System.Globalization;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Expedition.Utils;
using CompareUtils = Melnotro.Importers.Common.Utils.CompareUtils;
using Migration = Melnotro.Dxp.Interfaces.Migration;
using Structures = Melnotro.Dxp.Interfaces.General.Structures;
using System.Collections.Generic;

#endregion

namespace Melnotro.Importers.Expedition;

/// <summary>
/// Holds the job's non-signal layer numbers, the attribute bit masks and the TMELayerDefs class
/// that owns all layer state for one import.
/// </summary>
public static class MELayerDefs
{
    /// <summary>
    /// Fixed non-signal layer numbers from the job, matched one by one in
    /// GetADLayerFromNonSignalLayer; any other number is treated as a user layer number.
    /// </summary>
    public const sbyte cMETopAssembly              = 125;
    public const sbyte cMEBottomAssembly           = 126;
    public const byte  cMETopSilkscreen            = 135;
    public const byte  cMEBottomSilkscreen         = 136;
    public const byte  cMETopSolderMask            = 140;
    public const byte  cMEBottomSolderMask         = 141;
    public const byte  cMETopSolderPaste           = 142;
    public const byte  cMEBottomSolderPaste        = 143;
    public const byte  cMEDrillDrawing             = 147;
    public const byte  cMEPlacementOutline         = 172;
    /// <summary>
    /// Attribute masks: cMEDielectricLayerMask is tested in IsDielectricLayer, cMEPlanePolarityMask
    /// in ClassifyPlanePolarity, cUseRouteBorderForPlaneShape against NetAttributes in SetPlaneNet,
    /// and cUserLayerMask is cleared from user layer numbers.
    /// </summary>
    private const sbyte cMESignalLayerMask         = 32;
    private const byte cMEDielectricLayerMask      = 128 + 64 + 2;
    private const sbyte cMEPlanePolarityMask       = 4;
    private const sbyte cUseRouteBorderForPlaneShape = 1;
    private const int cUserLayerMask               = 65536;

    #region Export LayerStackup to AD

    /// <summary>
    /// Copies one dielectric stackup entry onto a board dielectric object. The material text comes
    /// from the layer's Description, not its Name. Surface entries get the surface-material type
    /// and all others get prepreg; ImportToAD later changes one prepreg into the core.
    /// </summary>
    private static void SetDielectric(MELayer.TMELayer mELayer, RT_PCB.IPCB_DielectricObject dielectric, bool surface)
    {
        dielectric.SetState_DielectricMaterial(mELayer.Description);

        if (surface)
            dielectric.SetState_DielectricType(RT_PCB.TDielectricType.eSurfaceMaterial);
        else
            dielectric.SetState_DielectricType(RT_PCB.TDielectricType.ePrePreg);

        dielectric.SetState_DielectricConstant(mELayer.DielectricConstant);
        // Thickness is stored in job coordinate units and must go through MECoordToAD before it
        // becomes a board height.
        dielectric.SetState_DielectricHeight(TranslateUtils.MECoordToAD(mELayer.ThickNess));
        dielectric.SetState_LayerName(mELayer.Name);
    }

    /// <summary>
    /// Copies copper thickness, name and resistivity onto a board layer. Objects that are not
    /// electrical layers are left untouched. Resistivity is set only when the object also
    /// implements IPCB_PhysicalLayer2.
    /// </summary>
    private static void SetSignal(MELayer.TMELayer mELayer, RT_PCB.IPCB_LayerObject layerObject)
    {
        if (layerObject is not RT_PCB.IPCB_ElectricalLayer el) return;
        
        el.SetState_CopperThickness(TranslateUtils.MECoordToAD(mELayer.ThickNess));
        el.SetState_LayerName(mELayer.Name);
        
        if (layerObject is RT_PCB.IPCB_PhysicalLayer2 p2)
        {
            p2.SetElectricalResistivity(mELayer.Resistivity);
        }
    }
    #endregion
    /// <summary>
    /// One drill span, given as two 1-based conductive layer numbers. SetDrillPairs only keeps
    /// pairs whose numbers are both valid signal-layer indices.
    /// </summary>
    public struct TMEDrillPair
    {
        public int FFromLayer, FToLayer;
    }

    /// <summary>
    /// Owns every layer array for one import. It is filled by CreateLayers, optionally remapped by
    /// ApplyLayerMap, written out by ImportToAD, and queried by the public helpers in between.
    /// </summary>
    public class TMELayerDefs
    {
        /// <summary>
        /// Source of every section read here. All lookups go through FindSection by section name
        /// and then by each data item's FIndex.
        /// </summary>
        private MEReader.TMEReader fMEReaderJobPrefs;

        public TMELayerDefs(MEReader.TMEReader mEReaderJobPrefs)
        {
            fMEReaderJobPrefs = mEReaderJobPrefs;
        }

        /// <summary>
        /// The step order matters. The stackup array must exist before any attribute step can index
        /// it. SetPlaneNet must run before SetLayerType, which turns positive planes back into
        /// signals. AddUserLayers must run before AutoAssignLayerMap, which reads user slots 1 to
        /// 12. SetDrillPairs must come last because it bounds pairs by the rebuilt fSignalLayers.
        /// </summary>
        public void CreateLayers(MENetDefs.TMENetDefs netDefs) //Expects netDefs to be populated
        {
            TranslateUtils.Gv_Handler.PercentBegin(10); //10 steps
            TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Nets...";
            CreateLayersArray();
            TranslateUtils.Gv_Handler.PercentInc();
            SetLayerStackPosition();
            TranslateUtils.Gv_Handler.PercentInc();
            SetConductiveLayerNumber();
            TranslateUtils.Gv_Handler.PercentInc();
            SetLayerThickness();
            TranslateUtils.Gv_Handler.PercentInc();
            SetDielectricConstant();
            TranslateUtils.Gv_Handler.PercentInc();
            SetResistivity();
            TranslateUtils.Gv_Handler.PercentInc();
            SetPlaneNet(netDefs);
            TranslateUtils.Gv_Handler.PercentInc();
            SetLayerType();
            TranslateUtils.Gv_Handler.PercentInc();
            AddUserLayers();
            TranslateUtils.Gv_Handler.PercentInc();
            AutoAssignLayerMap();
            SetDrillPairs();
            TranslateUtils.Gv_Handler.PercentInc();
            TranslateUtils.Gv_Handler.PercentEnd();
        }

        /// <summary>
        /// Replaces the board's physical stack with the imported one. It needs CreateLayers to have
        /// run, because it reads fUserLayers slots 1 to 12 directly and would throw on a shorter
        /// array.
        /// </summary>
        public void ImportToAD(RT_PCB.IPCB_Board board)
        {
            // Picks the board layer for one stackup entry by position. Position 1 becomes the top
            // solder layer and position stackLayerCount becomes the bottom solder layer. Interior
            // dielectrics get a layer built from their stack position and fixed flags. Every other
            // entry uses its assigned ADLayer, which may be Invalid if ApplyLayerMap disabled it.
            RT_PCB.IPCB_LayerObject CreateLayerObj(MELayer.TMELayer meLayer, int stackLayerCount)
            {
                PCB.V7_Layer newLayer = new();
                if (meLayer.StackPos == 1)
                    newLayer = RT_PCB.TLayerPartition.eV7_TopSolder.ToV7();
                else if (meLayer.StackPos == stackLayerCount)
                    newLayer = RT_PCB.TLayerPartition.eV7_BottomSolder.ToV7();
                else if (meLayer.LayerType == MELayer.TMELayerType.eMEDielectricLayer)
                {
                    newLayer.N = (ushort)meLayer.StackPos;
                    newLayer.Flags = 513;
                }
                else
                    newLayer = meLayer.ADLayer;
                // The layer object is only created here; it joins the stack when the caller calls
                // InsertOnBottom.
                return board.GetState_MasterStack().CreateLayer(newLayer.ToTV7());
            }

            int i;
            MELayer.TMELayer l;
            PCB.V7_Layer tempLayer = new();
            TranslateUtils.Gv_Handler.StatusText1 = "Setup layer stack...";
            TranslateUtils.BeginLogSection();
            // The logs are written before the board is changed, so they show how layers were
            // skipped or mapped even if layer creation fails later.
            LogExcessLayers();
            LogUserLayerMapping();
            //Clear all physical layers
            RT_PCB.IPCB_LayerObject layerObjAutoTop;
            string planeNetName;
            List<RT_PCB.IPCB_DielectricObject> dielectric = new();
            List<MELayer.TMELayer> layers = new();
            // Collects the non-null stackup entries. Slot 0 and any FIndex gaps are always null.
            for (i = 1; i <= fLayerStackup.Length - 1; i++)
            {
                if (fLayerStackup[i] == null)
                    continue;
                layers.Add(fLayerStackup[i]);
            }
            
            ((RT_PCB.IPCB_MasterLayerStack2) board.GetState_MasterStack()).ClearAllPhysicalLayers();
            // Add SilkScreen_Top
            layerObjAutoTop = board.GetState_MasterStack().CreateLayer(RT_PCB.TLayerPartition.eV7_TopOverlay.ToV7().ToTV7());
            // Each InsertOnBottom appends below the layers already in the stack. Inserting the top
            // overlay first, then the stack in order, then the bottom overlay builds the board
            // stack from top to bottom.
            board.GetState_MasterStack().InsertOnBottom(layerObjAutoTop);
            board.GetState_MasterStack().EnableLayer(board.GetState_LayerStack(), layerObjAutoTop);

            //We want to go through our layers in stack order, but our layers are in LayerDescription order, so we
            //have to jump around to find the bottom layers.
          
            int layerCount = layers.Count;
            // Walks stack positions 1 to layerCount and searches for the entry with each position.
            // A position with no entry is skipped. If two entries share a position, the first one
            // in the list wins. Entries whose StackPos is outside 1 to layerCount are never
            // inserted.
            for (i = 0; i < layerCount; i++)
            {
                l = null;
                //Find layer with matching index stackup position
                for (int j = 0, loopTo = layers.Count; j < loopTo; j++)
                {
                    if (layers[j].StackPos == i + 1)
                    {
                        l = layers[j];
                        break;
                    }
                }
                if (l != null)
                {
                    // layers.Count is the count of non-null entries, so the bottom solder layer
                    // goes to the entry whose StackPos equals that count.
                    layerObjAutoTop = CreateLayerObj(l, layers.Count);
                    if (layerObjAutoTop == null)
                    {
                        TranslateUtils.AddLogMessage("Could not create layer " + l.Name + " on board");
                    }
                    else
                    {
                        if (l.LayerType == MELayer.TMELayerType.eMEDielectricLayer)
                        {
                            if (layerObjAutoTop is RT_PCB.IPCB_DielectricObject d)
                            {
                                // A dielectric counts as surface material when it sits at stack
                                // position 1 or at the position equal to the highest stackup
                                // index. For example, with stackup indices 1 to 9, positions 1 and
                                // 9 are surface and all others are prepreg.
                                SetDielectric(l, d, (l.StackPos == 1) || l.StackPos == fLayerStackup.Length - 1);
                                // Dielectrics are collected in stack order so that the middle one
                                // can be chosen as the core once the loop ends.
                                dielectric.Add(d);
                            }
                        }
                        else
                        {
                            SetSignal(l, layerObjAutoTop);
                            //The Master Stack interface doesn't allow setting of planes at insertion time
                            if (l.ADLayer.IsInternalPlaneLayer())
                            {
                                if (layerObjAutoTop is RT_PCB.IPCB_InternalPlane_V7 plane)
                                {
                                    planeNetName = l.Netname;
                                    plane.SetState_NetName(planeNetName);
                                }
                            }
                        }
                        board.GetState_MasterStack().InsertOnBottom(layerObjAutoTop);
                        board.GetState_MasterStack().EnableLayer(board.GetState_LayerStack(), layerObjAutoTop);
                        // The layer is marked used here, so the later mechanical naming loop skips
                        // any user layer mapped onto the same board layer.
                        board.SetState_LayerIsUsed(layerObjAutoTop.V7_LayerID(), true);
                        board.SetState_LayerIsDisplayed(layerObjAutoTop.V7_LayerID(), true);
                        // The log entry is written only for layers that were actually created and
                        // inserted.
                        WriteElectricalLayerLog(l);
                    }
                }
            }
        
            // Add SilkScreen_Bottom => seems to be necessary
            layerObjAutoTop = board.GetState_MasterStack()
                .CreateLayer(RT_PCB.TLayerPartition.eV7_BottomOverlay.ToV7().ToTV7());
            board.GetState_MasterStack().InsertOnBottom(layerObjAutoTop);
            board.GetState_MasterStack().EnableLayer(board.GetState_LayerStack(), layerObjAutoTop);
            
            //Set Core Type
            if (dielectric.Count > 0 && dielectric.Count % 2 == 0) //If even
                dielectric[dielectric.Count / 2 - 1].SetState_DielectricType(RT_PCB.TDielectricType.eCore);
            else if (dielectric.Count > 0)
                dielectric[dielectric.Count / 2].SetState_DielectricType(RT_PCB.TDielectricType.eCore);
            
            if (fLayerMap is not null && fLayerMap.Length > 0) //IF fLayerMap = NIL, SetMechanicalLayerKindMapping() fails
                board.SetMechanicalLayerKindMapping(fLayerMap);

            //In CylelorPCB99 EXRD, mechanical layers were numbered 1 .. 16.  We don't store that number anywhere.
            //However, we want to set them via the Kind mapping so that the PCB panel UI makes sense.
            //ApplyLayerMap() only handles setting up v7_LayerIDs
            RT_PCB.IPCB_MechanicalLayerPairs mechPairs = board.GetState_MechanicalPairs();

            // The reserved user slots set up in InitDefaultLayers are paired by fixed index: 1 and
            // 2 as assembly, 3 and 4 as placement outline, 5 and 6 as insertion outline, and 11
            // and 12 as manufacturing.
            mechPairs.SetState_LayerPairKind(mechPairs.AddPair(fUserLayers[1].ADLayer.ToTV7(),
                    fUserLayers[2].ADLayer.ToTV7()),
                RT_PCB.TMechanicalLayerPairKind.mlpAssembly);
            
            mechPairs.SetState_LayerPairKind(
                    mechPairs.AddPair(fUserLayers[3].ADLayer.ToTV7(), fUserLayers[4].ADLayer.ToTV7()),
                    RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPairPlacementOutline);
            
            mechPairs.SetState_LayerPairKind(
                    mechPairs.AddPair(fUserLayers[5].ADLayer.ToTV7(), fUserLayers[6].ADLayer.ToTV7()),
                    RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPairInsertionOutline);
            
            mechPairs.SetState_LayerPairKind(
                    mechPairs.AddPair(fUserLayers[11].ADLayer.ToTV7(), fUserLayers[12].ADLayer.ToTV7()),
                    RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPairManufacturing);

            //now start naming the mechanical layers
            for (i = 1; i <= fUserLayers.Length - 1; i++)
            {
                // Slot 0 of fUserLayers is never set, which is why the loop starts at 1.
                l = fUserLayers[i];
                tempLayer = l.ADLayer;
                // User layers that ApplyLayerMap or AutoAssignLayerMap set to Invalid are skipped.
                // So are board layers already marked used by the signal stack.
                if (tempLayer.LayerPartition() != RT_PCB.TLayerPartition.Invalid &&
                    !board.GetState_LayerIsUsed(tempLayer.ToTV7()))
                {
                    layerObjAutoTop = board.GetState_LayerStack_V7().GetState_LayerObject_V7(tempLayer.ToTV7());
                    // Only mechanical board layers are enabled and renamed. Other valid targets
                    // are just marked used and displayed.
                    if (tempLayer.IsMechanicalLayer() && layerObjAutoTop is RT_PCB.IPCB_MechanicalLayer mechLayer)
                    {
                        mechLayer.SetState_MechLayerEnabled(true);
                        layerObjAutoTop.SetState_LayerName(l.Name);
                    }

                    board.SetState_LayerIsUsed(tempLayer.ToTV7(), true);
                    board.SetState_LayerIsDisplayed(tempLayer.ToTV7(), true);
                }
            }
            
            // Drill pairs are added last, after every conductive layer exists on the board, so
            // that both ends of each pair can be found.
            ImportDrillPairs(board);
            TranslateUtils.EndLogSection("Layer Stackup");
            // Ends progress reporting even though this method starts none of its own; the caller
            // owns the matching begin.
            TranslateUtils.Gv_Handler.PercentEnd();
        }

        // =====Public Helper Methods==============================================================
        public int GetLayerStackCount()
        {
            // Slot 0 is unused, so the count is Length-1. Before CreateLayersArray has filled the
            // array, this is -1, and loops that run from 1 to it do nothing.
            return fLayerStackup.Length - 1;
        }
        /// <summary>
        /// Accepts any index in 0 to Length-1 and returns null outside that range. Slot 0 and
        /// FIndex gaps also return null, and every attribute step relies on this to skip unknown
        /// indices.
        /// </summary>
        public MELayer.TMELayer GetLayerInLayerStack(int i)
        {
            MELayer.TMELayer Result = null;
            if (i >= 0 && i <= fLayerStackup.Length - 1)
                Result = fLayerStackup[i];
            return Result;
        }

        /// <summary>
        /// Does no bounds check. After AutoAssignLayerMap, slot 0 is null and slots 1 onward hold
        /// conductors in top-to-bottom conductive order.
        /// </summary>
        public MELayer.TMELayer GetSignalLayer(int i)
        {
            //Returns ithConductor Layer
            return fSignalLayers[i];
        }

        /// <summary>
        /// Searches the whole stackup rather than fSignalLayers, so it also finds conductors that
        /// went to fExcessLayers. The first match wins, and it returns null when no entry has that
        /// conductive number.
        /// </summary>
        public MELayer.TMELayer GetSignalLayerFromLayerStackup(int layerNumber)
        {
            //Returns ithConductor Layer
            MELayer.TMELayer layer;
            MELayer.TMELayer Result = null;
            int i;
            for (i = 1; i <= fLayerStackup.Length - 1; i++)
            {
                layer = fLayerStackup[i];
                if (layer != null && layer.ConducitveLayerNumber == layerNumber)
                {
                    Result = layer;
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// True only for 1 to Length-1 of fSignalLayers. For example, with four signal layers the
        /// array length is 5, so 1 to 4 are conductive and 0 or 5 fall through to the non-signal
        /// lookup.
        /// </summary>
        public bool IsConductiveLayerNumber(int layerNumber)
        {
            return layerNumber >= 1 && !(layerNumber > fSignalLayers.Length - 1);
        }

        /// <summary>
        /// Matches on the stored conductive number, not on the array slot. It returns Invalid when
        /// no kept signal layer has that number, which covers excess layers.
        /// </summary>
        public PCB.V7_Layer GetADLayerFromConductiveLayer(int conductiveLayer)
        {
            MELayer.TMELayer layer;
            PCB.V7_Layer result = RT_PCB.TLayerPartition.Invalid.ToV7();
            for (int i = 1; i <= fSignalLayers.Length - 1; i++)
            {
                layer = fSignalLayers[i];
                if (layer.ConducitveLayerNumber == conductiveLayer)
                {
                    result = layer.ADLayer;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// Maps fixed job layer numbers to board layers. The assembly and placement layers come
        /// from reserved user slots, so they follow any remapping. Silkscreen, mask, paste and
        /// drill drawing go to fixed board layers. Any unmatched number yields Invalid.
        /// </summary>
        public PCB.V7_Layer GetADLayerFromNonSignalLayer(int nonSignalLayer, bool topSide)
        {
            int userLayerNumber;
            MELayer.TMELayer layer;
            PCB.V7_Layer result = RT_PCB.TLayerPartition.Invalid.ToV7();
            switch (nonSignalLayer)
            {
                case cMETopAssembly:
                    result = TopAssemblyADLayer();
                    break;
                case cMEBottomAssembly:
                    result = BottomAssemblyADLayer();
                    break;
                case cMEPlacementOutline:
                    result = PlacementOutlineADLayer(topSide);
                    break;
                case cMETopSilkscreen:
                    result = RT_PCB.TLayerPartition.eV7_TopOverlay.ToV7();
                    break;
                case cMEBottomSilkscreen:
                    result = RT_PCB.TLayerPartition.eV7_BottomOverlay.ToV7();
                    break;
                case cMETopSolderMask:
                    result = RT_PCB.TLayerPartition.eV7_TopSolder.ToV7();
                    break;
                case cMEBottomSolderMask:
                    result = RT_PCB.TLayerPartition.eV7_BottomSolder.ToV7();
                    break;
                case cMETopSolderPaste:
                    result = RT_PCB.TLayerPartition.eV7_TopPaste.ToV7();
                    break;
                case cMEBottomSolderPaste:
                    result = RT_PCB.TLayerPartition.eV7_BottomPaste.ToV7();
                    break;
                case cMEDrillDrawing:
                    result = RT_PCB.TLayerPartition.eV7_DrillDrawing.ToV7();
                    break;
                default:
                    // Clears the cUserLayerMask bit to get the plain user layer number. For
                    // example, 65541 becomes 5, which is then matched against each user layer's
                    // UserLayerNumber[""].
                    userLayerNumber = nonSignalLayer & ~cUserLayerMask;
                    // ~userLayerNumber is positive only when userLayerNumber is -2 or less, so
                    // only such values return Invalid early.
                    if (~userLayerNumber > 0)
                        return result;
                    // This scan touches every slot from 1 up, including reserved slots 1 to 12,
                    // whose UserLayerNumber[""] is never set here.
                    for (int i = 1; i <= fUserLayers.Length - 1; i++)
                    {
                        layer = fUserLayers[i];
                        if (layer.UserLayerNumber[""] == userLayerNumber)
                        {
                            result = layer.ADLayer;
                            break;
                        }
                    }

                    break;
            }

            return result;
        }
        /// <summary>
        /// Numbers in the conductive range win. Everything else goes through the non-signal switch
        /// with topSide false, so the placement outline number resolves to the bottom outline in
        /// user slot 4.
        /// </summary>
        public PCB.V7_Layer GetADLayerFromLayerNumber(int layerNumber)
        {
            PCB.V7_Layer result;
            if (IsConductiveLayerNumber(layerNumber))
            {
                result = GetADLayerFromConductiveLayer(layerNumber);
            }
            else
            {
                result = GetADLayerFromNonSignalLayer(layerNumber, false);
            }
            return result;
        }

        /// <summary>
        /// This is the count of kept conductors, which can be lower than the highest conductive
        /// number when layers went to fExcessLayers.
        /// </summary>
        public int MaxSignalLayer()
        {
            //Index all Conductive Layers
            return fSignalLayers.Length - 1;
        }

        /// <summary>
        /// Search order is signal-layer names first, then user-layer names, then user-layer
        /// descriptions, and the first SameText match returns. Stackup-only dielectric layers are
        /// never found. The result is null when nothing matches.
        /// </summary>
        public MELayer.TMELayer GetLayerByName(string layerName)
        {
            MELayer.TMELayer layer;
            MELayer.TMELayer Result = null;
            int i;
            for (i = 0; i <= fSignalLayers.Length - 1; i++)
            {
                layer = fSignalLayers[i];
                if (layer != null && DXP.StringUtils.SameText(layer.Name, layerName))
                    return layer;
            }

            for (i = 0; i <= fUserLayers.Length - 1; i++)
            {
                layer = fUserLayers[i];
                if (layer != null && DXP.StringUtils.SameText(layer.Name, layerName))
                    return layer;
            }

            for (i = 0; i <= fUserLayers.Length - 1; i++)
            {
                layer = fUserLayers[i];
                if (layer != null && DXP.StringUtils.SameText(layer.Description, layerName))
                    return layer;
            }

            return Result;
        }

        /// <summary>
        /// Index 1 is the conductor assigned the top layer by AutoAssignLayerMap. It throws if the
        /// signal array is still empty.
        /// </summary>
        public MELayer.TMELayer TopSignalLayer()
        {
            return fSignalLayers[1];
        }

        /// <summary>
        /// The last slot is the bottom conductor. When only slot 0 exists, this returns null.
        /// </summary>
        public MELayer.TMELayer BottomSignalLayer()
        {
            return fSignalLayers[fSignalLayers.Length - 1];
        }

        /// <summary>
        /// These accessors depend on the fixed slot order set in InitDefaultLayers. Slots 9 and 10,
        /// the part-name layers, serve as the reference value layers.
        /// </summary>
        public PCB.V7_Layer TopAssemblyADLayer()
        {
            return fUserLayers[1].ADLayer;
        }
        public PCB.V7_Layer BottomAssemblyADLayer()
        {
            return fUserLayers[2].ADLayer;
        }

        public PCB.V7_Layer PlacementOutlineADLayer(bool topSide)
        {
            return (topSide ? fUserLayers[3] : fUserLayers[4]).ADLayer;
        }
        public PCB.V7_Layer RefDesignatorTopADLayer()
        {
            return fUserLayers[7].ADLayer;
        }

        public PCB.V7_Layer RefDesignatorBottomADLayer()
        {
            return fUserLayers[8].ADLayer;
        }

        public PCB.V7_Layer RefValueTopADLayer()
        {
            return fUserLayers[9].ADLayer;
        }

        public PCB.V7_Layer RefValueBottomADLayer()
        {
            return fUserLayers[10].ADLayer;
        }

        public PCB.V7_Layer Top3DBodyLayer()
        {
            return fUserLayers[11].ADLayer;
        }

        public PCB.V7_Layer Bottom3DBodyLayer()
        {
            return fUserLayers[12].ADLayer;
        }

        /// <summary>
        /// Counts the reserved slots 1 to 12 together with any user layers appended from the job.
        /// </summary>
        public int UserLayerCount()
        {
            return fUserLayers.Length - 1;
        }

        /// <summary>
        /// Unlike GetSignalLayer, this one is bounds-checked: it returns null for 0 or for an index
        /// past the end.
        /// </summary>
        public MELayer.TMELayer GetUserLayer(int i)
        {
            MELayer.TMELayer Result = null;
            if (i >= 1 && i <= fUserLayers.Length - 1)
                Result = fUserLayers[i];
            return Result;
        }

        /// <summary>
        /// Replaces each signal and user layer's target board layer, and its name, with the entry
        /// in layerMap that matches its current name. Layers with no mapping or a disabled one
        /// become Invalid, so ImportToAD and the drill pairs skip them. Names are overwritten, so a
        /// later call matches against the new names.
        /// </summary>
        public void ApplyLayerMap(RT_Importer.ILayerMap layerMap)
        {
            MELayer.TMELayer tempLayer;
            RT_Importer.IImporterLayerMapping layerMapping;
            int layerCount = MaxSignalLayer();
            int i;
            for (i = 1; i <= layerCount; i++)
            {
                tempLayer = GetSignalLayer(i);
                // This lookup expects every signal slot from 1 to MaxSignalLayer to be non-null,
                // which AutoAssignLayerMap guarantees because it only appends real layers.
                layerMapping = (RT_Importer.IImporterLayerMapping) layerMap.FindMappingByName(tempLayer.Name);
                if (layerMapping != null && layerMapping.Get_LayerEnabled())
                {
                    tempLayer.ADLayer = layerMapping.Get_MappedPCBLayer_V7().ToV7();
                    tempLayer.Name = layerMapping.Get_NewLayerName();
                }
                else
                    tempLayer.ADLayer = RT_PCB.TLayerPartition.Invalid.ToV7();
            }

            layerCount = UserLayerCount();
            for (i = 1; i <= layerCount; i++)
            {
                tempLayer = GetUserLayer(i);
                layerMapping = (RT_Importer.IImporterLayerMapping) layerMap.FindMappingByName(tempLayer.Name);
                if (layerMapping != null && layerMapping.Get_LayerEnabled())
                {
                    tempLayer.ADLayer = layerMapping.Get_MappedPCBLayer_V7().ToV7();
                    tempLayer.Name = layerMapping.Get_NewLayerName();
                }
                else
                    tempLayer.ADLayer = RT_PCB.TLayerPartition.Invalid.ToV7();
            }
        }
        // =======Private Methods===========================================

        private MELayer.TMELayer[] fLayerStackup = Array.Empty<MELayer.TMELayer>();
        /// <summary>
        /// fLayerStackup is indexed by FIndex, and fSignalLayers by conductive order after
        /// AutoAssignLayerMap. In fUserLayers, slots 1 to 12 are reserved and slots from 13 come
        /// from the job. Slot 0 of all three is left null. fDrillPairs and fExcessLayers are
        /// zero-based.
        /// </summary>
        private MELayer.TMELayer[] fSignalLayers = Array.Empty<MELayer.TMELayer>();
        private MELayer.TMELayer[] fUserLayers = Array.Empty<MELayer.TMELayer>();
        private MELayerDefs. TMEDrillPair[] fDrillPairs = Array.Empty<MELayerDefs.TMEDrillPair>();
        private MELayer.TMELayer[] fExcessLayers = Array.Empty< MELayer.TMELayer>();
        /// <summary>
        /// Mechanical-layer-to-kind entries built in AutoAssignLayerMap and handed to the board in
        /// ImportToAD.
        /// </summary>
        private RT_PCB.TMechanicalLayerToKindItem[] fLayerMap = Array.Empty<RT_PCB.TMechanicalLayerToKindItem>();

        /// <summary>
        /// Resizes fUserLayers to 13 slots, which drops any user layers appended by an earlier run.
        /// Slots 1 to 12 are then filled with fixed defaults on Mechanical1 to Mechanical12, and
        /// slot 0 stays null. Each layer's Name is set from the description given to its
        /// constructor.
        /// </summary>
        private void InitDefaultLayers()
        {
            //It is possible the default settings could be read from the job file
            MELayer.TMELayer tempLayer;
            Array.Resize(ref fUserLayers, 13);
            tempLayer = new MELayer.TMELayer("Top Assembly");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical1.ToV7();
            fUserLayers[1] = tempLayer;
            tempLayer = new MELayer.TMELayer("Bottom Assembly");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical2.ToV7();
            fUserLayers[2] = tempLayer;
            tempLayer = new MELayer.TMELayer("Placement Outline Top");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical3.ToV7();
            fUserLayers[3] = tempLayer;
            tempLayer = new MELayer.TMELayer("Placement Outline Bottom");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical4.ToV7();
            fUserLayers[4] = tempLayer;
            tempLayer = new MELayer.TMELayer("Insertion Outlines Top");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical5.ToV7();
            fUserLayers[5] = tempLayer;
            tempLayer = new MELayer.TMELayer("Insertion Outlines Bottom");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical6.ToV7();
            fUserLayers[6] = tempLayer;
            tempLayer = new MELayer.TMELayer("Top Ref Designator");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical7.ToV7();
            fUserLayers[7] = tempLayer;
            tempLayer = new MELayer.TMELayer("Bottom Ref Designator");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical8.ToV7();
            fUserLayers[8] = tempLayer;
            tempLayer = new MELayer.TMELayer("Top Part Name");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical9.ToV7();
            fUserLayers[9] = tempLayer;
            tempLayer = new MELayer.TMELayer("Bottom Part Name");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical10.ToV7();
            fUserLayers[10] = tempLayer;
            tempLayer = new MELayer.TMELayer("Top 3D Body");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical11.ToV7();
            fUserLayers[11] = tempLayer;
            tempLayer = new MELayer.TMELayer("Bottom 3D Body");
            tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
            tempLayer.Name = tempLayer.Description;
            tempLayer.ADLayer = RT_PCB.TV6_Layer.eV6_Mechanical12.ToV7();
            fUserLayers[12] = tempLayer;
        }

        /// <summary>
        /// Reads the From and To layer sections in parallel by position and stops at the shorter
        /// list. Each pair is kept only when both numbers fall in 1 to the signal count. For
        /// example, with four signal layers, (1,4) is kept while (0,2) and (2,5) are dropped. If
        /// either section is empty, no pairs are added.
        /// </summary>
        private void SetDrillPairs()
        {
            MEReader.TSection startSection, stopSection;
            TMEDrillPair drillPair = default;
            startSection = fMEReaderJobPrefs.FindSection("FromLayerNumber");
            if (MEReader.IsSectionEmpty(startSection))
                return;
            stopSection = fMEReaderJobPrefs.FindSection("ToLayerNumber");
            if (MEReader.IsSectionEmpty(stopSection))
                return;
            for (int i = 0; i <= Math.Min(startSection.Data.Count, stopSection.Data.Count) - 1; i++)
            {
                drillPair.FFromLayer = startSection.Data[i].AsInteger();
                drillPair.FToLayer = stopSection.Data[i].AsInteger();
                if (drillPair.FFromLayer >= 1 && drillPair.FToLayer >= 1 &&
                    drillPair.FFromLayer <= fSignalLayers.Length - 1 && drillPair.FToLayer <= fSignalLayers.Length - 1)
                {
                    // The array grows by one for each accepted pair, and drillPair is copied in by
                    // value, so reusing the local is harmless.
                    Array.Resize(ref fDrillPairs, fDrillPairs.Length + 1);
                    fDrillPairs[fDrillPairs.Length - 1] = drillPair;
                }
            }
        }

        /// <summary>
        /// Turns each stored pair into board layers through the signal lookup and skips any pair
        /// with an Invalid end. When the board has substacks, the new pair is attached to the first
        /// one.
        /// </summary>
        private void ImportDrillPairs(RT_PCB.IPCB_Board board)
        {
            TMEDrillPair tempDrillPair;
            PCB.V7_Layer fromLayer, toLayer;
            RT_PCB.IPCB_DrillLayerPair drillPair;
            RT_PCB.IPCB_LayerStack substack;
            for (int i = 0; i <= fDrillPairs.Length - 1; i++)
            {
                tempDrillPair = fDrillPairs[i];
                fromLayer = GetADLayerFromConductiveLayer(tempDrillPair.FFromLayer);
                toLayer = GetADLayerFromConductiveLayer(tempDrillPair.FToLayer);
                if (fromLayer.LayerPartition() != RT_PCB.TLayerPartition.Invalid &&
                    toLayer.LayerPartition() != RT_PCB.TLayerPartition.Invalid)
                {
                    board.AddLayerPair(fromLayer.ToTV7(), toLayer.ToTV7());
                    // The pair is looked up again after AddLayerPair so that it can be attached to
                    // a substack.
                    drillPair = board.GetState_LayerPairByPairEx(fromLayer.ToTV7(), toLayer.ToTV7(),
                        RT_PCB.TDrillLayerPairType.Regular);
                    if (drillPair != null && board.GetState_MasterStack().SubstackCount() > 0)
                    {
                        substack = board.GetState_MasterStack().GetState_Substacks(0);
                        drillPair.AddToSubstack(substack.Id());
                    }
                }
            }
        }
        /// <summary>
        /// Both append helpers grow the array by exactly one slot for each call.
        /// </summary>
        private void AddToExcessLayers(MELayer.TMELayer mELayer)
        {
            Array.Resize(ref fExcessLayers, fExcessLayers.Length + 1);
            fExcessLayers[fExcessLayers.Length - 1] = mELayer;
        }

        private void AddSignalLayer(MELayer.TMELayer mESignalLayer)
        {
            Array.Resize(ref fSignalLayers, fSignalLayers.Length + 1);
            fSignalLayers[fSignalLayers.Length - 1] = mESignalLayer;
        }
        /// <summary>
        /// Sets the signal order and board layers. It first finds the highest conductive number
        /// among signal and plane entries, then places each conductor into the slot for its number.
        /// Slot 1 becomes the top layer and the highest slot becomes the bottom layer. Interior
        /// signals become mid layers 1 to 126 and interior planes become internal planes 1 to
        /// 65535. Conductors past those limits go to fExcessLayers.
        /// </summary>
        private void AutoAssignLayerMap()
        {
            MELayer.TMELayer tempLayer;
            int i, internalLayerCount, midPlaneIndex, internalPlaneIndex, layerCount;
            MELayer.TMELayer[] conductorLayers = null;
            internalLayerCount = 0;
            layerCount = GetLayerStackCount();
            for (i = 1; i <= layerCount; i++)
            {
                tempLayer = GetLayerInLayerStack(i);
                if (tempLayer != null)
                {
                    switch (tempLayer.LayerType)
                    {
                        case MELayer.TMELayerType.eMESignalLayer:
                        case MELayer.TMELayerType.eMEPlaneLayer:
                            // Conductive numbers of zero or less never count as conductors, so
                            // such entries are left out of fSignalLayers.
                            if (tempLayer.ConducitveLayerNumber > 0 &&
                                tempLayer.ConducitveLayerNumber > internalLayerCount)
                                internalLayerCount = tempLayer.ConducitveLayerNumber;
                            break;
                    }
                }
            }

            if (internalLayerCount > 0)
            {
                // The array is sized to the highest conductive number plus one. Numbers with no
                // matching entry stay null and are skipped later, so gaps do not shift the other
                // conductors.
                Array.Resize(ref conductorLayers, internalLayerCount + 1);
                int loopTo = internalLayerCount;
                for (i = 0; i <= loopTo; i++)
                {
                    conductorLayers[i] = null;
                }

                //Find which layers correspond to our new signal layers
                layerCount = GetLayerStackCount();
                for (i = 1; i <= layerCount; i++)
                {
                    tempLayer = GetLayerInLayerStack(i);
                    if (tempLayer != null)
                    {
                        switch (tempLayer.LayerType)
                        {
                            case MELayer.TMELayerType.eMESignalLayer:
                            case MELayer.TMELayerType.eMEPlaneLayer:
                                if (tempLayer.ConducitveLayerNumber > 0)
                                    conductorLayers[tempLayer.ConducitveLayerNumber] = tempLayer;
                                break;
                        }
                    }
                }

                // Resets fSignalLayers to a single null slot, so the signal list is rebuilt from
                // scratch on every run.
                Array.Resize(ref fSignalLayers, 1);
                fSignalLayers[0] = null;
                midPlaneIndex = 1;
                internalPlaneIndex = 1;
                // Example: conductive numbers 1 to 4, with 2 a plane and 3 a signal. Number 1
                // becomes the top layer, 2 internal plane 1, 3 mid layer 1 and 4 the bottom layer,
                // so fSignalLayers ends up with length 5.
                int lastIndex = conductorLayers.Length - 1;
                for (i = 1; i <= lastIndex; i++)
                {
                    tempLayer = conductorLayers[i];
                    if (tempLayer != null)
                    {
                        if (i == 1)
                        {
                            tempLayer.ADLayer = RT_PCB.TLayerPartition.eV7_TopLayer.ToV7();
                            // The outer conductors are forced to signal type even when they were
                            // planes, because the top and bottom board layers take no plane.
                            tempLayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
                            AddSignalLayer(tempLayer);
                        }
                        else if (i == conductorLayers.Length - 1)
                        {
                            tempLayer.ADLayer = RT_PCB.TLayerPartition.eV7_BottomLayer.ToV7();
                            tempLayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
                            AddSignalLayer(tempLayer);
                        }
                        else if (tempLayer.LayerType == MELayer.TMELayerType.eMESignalLayer)
                        {
                            if (midPlaneIndex <= 126)
                            {
                                tempLayer.ADLayer = PCB.V7_Layer.MidLayer((ulong)midPlaneIndex);
                                AddSignalLayer(tempLayer);
                            }
                            else
                                AddToExcessLayers(tempLayer);

                            // The counter advances even for excess layers, so once the limit is
                            // passed every later layer of that kind is excess as well.
                            midPlaneIndex++;
                        }
                        else
                        {
                            if (internalPlaneIndex <= 65535)
                            {
                                tempLayer.ADLayer = PCB.V7_Layer.InternalPlaneLayer((ulong)internalPlaneIndex);
                                AddSignalLayer(tempLayer);
                            }
                            else
                                AddToExcessLayers(tempLayer);

                            internalPlaneIndex++;
                        }
                    }
                }
            }

            // Slots 0 to 11 connect the twelve reserved user layers to fixed mechanical kinds. The
            // table depends on AddUserLayers having filled user slots 1 to 12 first.
            Array.Resize(ref fLayerMap, 13);

            fLayerMap[0] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[1].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer1);
            fLayerMap[1] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[2].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer2);
            fLayerMap[2] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[3].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer11);
            fLayerMap[3] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[4].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer12);
            fLayerMap[4] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[5].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer9);
            fLayerMap[5] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[6].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer10);
            fLayerMap[6] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[7].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer13);
            fLayerMap[7] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[8].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer14);
            fLayerMap[8] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[9].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer23);
            fLayerMap[9] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[10].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer24);
            fLayerMap[10] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[11].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer26);
            fLayerMap[11] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[12].ADLayer,
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer27);
            
            //Assign indices to non-reserved user layers that are left
            midPlaneIndex = 13;
            var i1 = midPlaneIndex;

            for (i = i1; i <= fUserLayers.Length - 1; i++)
            {
                tempLayer = fUserLayers[i];
                if (tempLayer != null)
                {
                    if (midPlaneIndex <= 1024)
                    {
                        tempLayer.ADLayer = PCB.V7_Layer.MechanicalLayer((ulong)midPlaneIndex);
                    }
                    else
                        tempLayer.ADLayer = RT_PCB.TLayerPartition.Invalid.ToV7();

                    midPlaneIndex++;
                }
            }
        }

        /// <summary>
        /// Only the low seven bits are kept before the mask is tested. For example, attributes 66
        /// stay 66, and 66 &amp; 194 is non-zero, so that layer counts as dielectric.
        /// </summary>
        private bool IsDielectricLayer(int layerAttributes)
        {
            //Mask out the layer ID bits
            layerAttributes &= 127;
            return (layerAttributes & cMEDielectricLayerMask) != 0;
        }

        /// <summary>
        /// Only the cMEPlanePolarityMask bit is checked. For example, 6 has it set and gives a
        /// negative plane, while 2 does not and gives a positive plane.
        /// </summary>
        private MELayer.TMEPlanePolarity ClassifyPlanePolarity(int layerAttributes)
        {
            MELayer.TMEPlanePolarity result;
            if ((layerAttributes & cMEPlanePolarityMask) == cMEPlanePolarityMask)
                result = MELayer.TMEPlanePolarity.eMENegativePlane;
            else
                result = MELayer.TMEPlanePolarity.eMEPositivePlane;
            return result;
        }

        /// <summary>
        /// Sizes the stackup by the largest FIndex in LayerDescription, so FIndex values 1 to 8
        /// give a length of 9. Each layer is built from its description text. If the section is
        /// empty, or has no usable index, the array is left as it was and every later step finds no
        /// layers.
        /// </summary>
        private void CreateLayersArray()
        {
            MEReader.TSection section;
            MELayer.TMELayer tempLayer;
            section = fMEReaderJobPrefs.FindSection("LayerDescription");
            if (MEReader.IsSectionEmpty(section))
                return;
            int maxIndex = -1;
            for (int i = 0; i <= section.Data.Count - 1; i++)
            {
                if (section.Data[i].FIndex > maxIndex)
                    maxIndex = section.Data[i].FIndex;
            }
            if (maxIndex < 0 || maxIndex >= 0x7FFFFFC7 /* Array.MaxLength (not on net48) */)
                return;
            Array.Resize(ref fLayerStackup, maxIndex + 1);
            // Slot 0 is kept null so that FIndex values line up with array slots and index 0 never
            // stands for a layer.
            fLayerStackup[0] = null;
            int loopTo = section.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                if (section.Data[i].FIndex < 0)
                    continue;
                tempLayer = new MELayer.TMELayer(section.Data[i].AsString());
                fLayerStackup[section.Data[i].FIndex] = tempLayer;
            }
        }
        
        /// <summary>
        /// Sets each layer's StackPos, and its name when a LayerName item has the same FIndex. The
        /// name section is searched linearly for each layer. A layer with no matching name keeps
        /// the name set by its constructor.
        /// </summary>
        private void SetLayerStackPosition()
        {
            MEReader.TSection stackPositionSection;
            MEReader.TSection nameSection;
            MELayer.TMELayer tempLayer;
            stackPositionSection = fMEReaderJobPrefs.FindSection("LayerStackPosition");
            nameSection = fMEReaderJobPrefs.FindSection("LayerName");
            if (MEReader.IsSectionEmpty(stackPositionSection))
                return;
            int loopTo = stackPositionSection.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                tempLayer = GetLayerInLayerStack(stackPositionSection.Data[i].FIndex);
                if (tempLayer == null)
                    continue;
                tempLayer.StackPos = stackPositionSection.Data[i].AsInteger();
                // Only null is checked here; an empty name section simply finds no matches.
                if (nameSection != null)
                {
                    int lastIndex = nameSection.Data.Count - 1;
                    for (int j = 0; j <= lastIndex; j++)
                    {
                        if (stackPositionSection.Data[i].FIndex == nameSection.Data[j].FIndex)
                        {
                            tempLayer.Name = nameSection.Data[j].AsString();
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Conductive numbers set here drive AutoAssignLayerMap, drill-pair validation and every
        /// conductive-number lookup.
        /// </summary>
        private void SetConductiveLayerNumber()
        {
            MEReader.TSection section;
            section = fMEReaderJobPrefs.FindSection("ConductiveLayerNumber");
            if (MEReader.IsSectionEmpty(section))
                return;
            for (int i = 0; i <= section.Data.Count - 1; i++)
            {
                MELayer.TMELayer tempLayer = GetLayerInLayerStack(section.Data[i].FIndex);
                if (tempLayer != null)
                    tempLayer.ConducitveLayerNumber = section.Data[i].AsInteger();
            }
        }
        
        /// <summary>
        /// Stored in job coordinate units; SetDielectric and SetSignal convert the value on export.
        /// </summary>
        private void SetLayerThickness()
        {
            MEReader.TSection section;
            section = fMEReaderJobPrefs.FindSection("LayerThickness");
            if (MEReader.IsSectionEmpty(section))
                return;
            for (int i = 0; i <= section.Data.Count - 1; i++)
            {
                MELayer.TMELayer tempLayer = GetLayerInLayerStack(section.Data[i].FIndex);
                if (tempLayer != null)
                    tempLayer.ThickNess = section.Data[i].AsInteger();
            }
        }

        /// <summary>
        /// Each item is parsed as an array of doubles and only the last value is kept. For example,
        /// [4.2, 4.5] leaves 4.5. An empty array leaves the previous value in place.
        /// </summary>
        private void SetDielectricConstant()
        {
            MEReader.TSection section;
            MELayer.TMELayer tempLayer;
            double[] constants = null;
            section = fMEReaderJobPrefs.FindSection("DielectricConstant");
            if (MEReader.IsSectionEmpty(section))
                return;
            int loopTo = section.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                tempLayer = GetLayerInLayerStack(section.Data[i].FIndex);
                if (tempLayer == null)
                    continue;
                constants = null;
                section.Data[i].AsDoubleArray(out constants);
                int lastIndex = constants.Length - 1;
                for (int j = 0; j <= lastIndex; j++)
                {
                    tempLayer.DielectricConstant = constants[j];
                }
            }
        }

        /// <summary>
        /// Works the same way as SetDielectricConstant: the last parsed value wins, and an empty
        /// array changes nothing.
        /// </summary>
        private void SetResistivity()
        {
            MEReader.TSection section;
            MELayer.TMELayer tempLayer;
            double[] rate = null;
            section = fMEReaderJobPrefs.FindSection("LayerResistivity");
            if (MEReader.IsSectionEmpty(section))
                return;
            int loopTo = section.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                tempLayer = GetLayerInLayerStack(section.Data[i].FIndex);
                if (tempLayer == null)
                    continue;
                rate = null;
                section.Data[i].AsDoubleArray(out rate);
                int lastIndex = rate.Length - 1;
                for (int j = 0; j <= lastIndex; j++)
                {
                    tempLayer.Resistivity = rate[j];
                }
            }
        }

        /// <summary>
        /// Layers already marked as planes by SetPlaneNet skip the dielectric test. Any other layer
        /// whose attributes pass IsDielectricLayer becomes dielectric. Planes are then split by
        /// polarity: positive planes are turned back into signal layers, and only negative planes
        /// stay planes.
        /// </summary>
        private void SetLayerType()
        {
            MEReader.TSection section;
            MELayer.TMELayer tempLayer;
            int tempInt;
            section = fMEReaderJobPrefs.FindSection("LayerAttributes");
            if (MEReader.IsSectionEmpty(section))
                return;
            int loopTo = section.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                tempLayer = GetLayerInLayerStack(section.Data[i].FIndex);
                if (tempLayer == null)
                    continue;
                if (tempLayer.LayerType != MELayer.TMELayerType.eMEPlaneLayer)
                {
                    tempInt = section.Data[i].AsInteger();
                    if (IsDielectricLayer(tempInt))
                        tempLayer.LayerType = MELayer.TMELayerType.eMEDielectricLayer;
                }

                if (tempLayer.LayerType == MELayer.TMELayerType.eMEPlaneLayer)
                {
                    tempLayer.PlanePolarity = ClassifyPlanePolarity(section.Data[i].AsInteger());
                    if (tempLayer.PlanePolarity == MELayer.TMEPlanePolarity.eMEPositivePlane)
                        tempLayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
                }
            }
        }
        
        /// <summary>
        /// Needs PlaneNets, PlaneNetname and NetAttributes all present; otherwise no layer changes.
        /// Each PlaneNets item lists indexes into the other two sections. The layer is marked as a
        /// plane, but it reverts to signal unless at least one listed name is a net known to
        /// netDefs.
        /// </summary>
        private void SetPlaneNet(MENetDefs.TMENetDefs netDefs)
        {
            MEReader.TSection section, planeNetNameSection, netAttributes;
            MEReader.TDataItem netAttribute, planeNetNameItem;
            MELayer.TMELayer tempLayer;
            int[] indexes = null;
            section = fMEReaderJobPrefs.FindSection("PlaneNets");
            if (MEReader.IsSectionEmpty(section))
                return;
            planeNetNameSection = fMEReaderJobPrefs.FindSection("PlaneNetname");
            if (MEReader.IsSectionEmpty(planeNetNameSection))
                return;
            netAttributes = fMEReaderJobPrefs.FindSection("NetAttributes");
            if (MEReader.IsSectionEmpty(netAttributes))
                return;
            int loopTo = section.Data.Count - 1;
            for (int dataIndex = 0; dataIndex <= loopTo; dataIndex++)
            {
                section.Data[dataIndex].AsIntegerArray(out indexes);
                tempLayer = GetLayerInLayerStack(section.Data[dataIndex].FIndex);
                if (tempLayer == null)
                    continue;
                tempLayer.LayerType = MELayer.TMELayerType.eMEPlaneLayer;
                bool hasTextDataItem = false;
                int lastIndex = indexes.Length - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    planeNetNameItem = planeNetNameSection.FindDataItemByIndex(indexes[i]);
                    if (planeNetNameItem != null)
                    {
                        if (netDefs.FindNetByName(planeNetNameItem.AsString()) != null)
                            hasTextDataItem = true;
                        netAttribute = netAttributes.FindDataItemByIndex(indexes[i]);
                        // The net name is copied only when the net's attributes have
                        // cUseRouteBorderForPlaneShape set. When several listed nets qualify, the
                        // last one wins, and the name is not checked against netDefs.
                        if (netAttribute != null && (netAttribute.AsInteger() & cUseRouteBorderForPlaneShape) ==
                            cUseRouteBorderForPlaneShape)
                            tempLayer.Netname = planeNetNameItem.AsString();
                    }
                }

                if (!hasTextDataItem)
                    tempLayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
            }
        }

        /// <summary>
        /// Always resets the twelve reserved user slots first, so they exist even when the
        /// user-layer sections are missing. Job user layers are then appended from slot 13, each
        /// given the number from the UserLayerNumber item with the same FIndex as its name item.
        /// </summary>
        private void AddUserLayers()
        {
            InitDefaultLayers();
            MEReader.TSection userLayerNameSection, userLayerNumberSection;
            MELayer.TMELayer tempLayer;
            // startIndex is 13 right after InitDefaultLayers, the first slot past the reserved
            // ones.
            int startIndex = fUserLayers.Length; 
            userLayerNameSection = fMEReaderJobPrefs.FindSection("UserLayerName");
            if (MEReader.IsSectionEmpty(userLayerNameSection))
                return;
            userLayerNumberSection = fMEReaderJobPrefs.FindSection("UserLayerNumber");
            if (MEReader.IsSectionEmpty(userLayerNumberSection))
                return;
            Array.Resize(ref fUserLayers, fUserLayers.Length + userLayerNameSection.Data.Count);
            int loopTo = userLayerNameSection.Data.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                tempLayer = new MELayer.TMELayer(userLayerNameSection.Data[i].AsString());
                tempLayer.Name = tempLayer.Description;
                tempLayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
                MEReader.TDataItem numberItem = userLayerNumberSection.FindDataItemByIndex(userLayerNameSection.Data[i].FIndex);
                tempLayer.UserLayerNumber[""] = numberItem.AsInteger();
                fUserLayers[startIndex] = tempLayer;
                startIndex++;
            }
        }
        
        /// <summary>
        /// Adds one log subsection for each created stack layer and writes only properties above
        /// zero. A whole-number resistivity goes through MEDoubleToStr. A fractional one uses
        /// two-decimal scientific format with the invariant culture, so 1.72e-8 is logged as
        /// "1.72E-008".
        /// </summary>
        private void WriteElectricalLayerLog(MELayer.TMELayer electricalLayer)
        {
            RT_Importer.ILogSection fLog = TranslateUtils.GetLogSection();
            RT_Importer.ILogSection section = fLog.AddSubSection("Layer : " + electricalLayer.Name);
            if (electricalLayer.DielectricConstant > 0d)
                section.AddLogMessage("Dielectric Constant     : " +
                                      TranslateUtils.MEDoubleToStr(electricalLayer.DielectricConstant));
            if (electricalLayer.Resistivity > 0d)
            {
                if (MathExt.Frac(electricalLayer.Resistivity) == 0d)
                {
                    section.AddLogMessage(
                        "Resistivity (OhmMeters) : " + TranslateUtils.MEDoubleToStr(electricalLayer.Resistivity));
                }
                else
                {
                    section.AddLogMessage("Resistivity (OhmMeters) : " +
                                          electricalLayer.Resistivity.ToString("E2",
                                              CultureInfo.InvariantCulture));
                }
            }

            // The log section fetched at the start is set back as current after the subsection is
            // added.
            TranslateUtils.SetLogSection(fLog);
        }

        /// <summary>
        /// Writes one error for each layer left out by AutoAssignLayerMap, chosen by layer type.
        /// The limits quoted match the mid-layer and internal-plane caps used there.
        /// </summary>
        private void LogExcessLayers()
        {
            MELayer.TMELayer tempLayer;
            for (int i = 0; i <= fExcessLayers.Length - 1; i++)
            {
                tempLayer = fExcessLayers[i];
                if (tempLayer.LayerType == MELayer.TMELayerType.eMESignalLayer)
                {
                    TranslateUtils.AddLogMessage("Error - Internal Signal Layer \"" + tempLayer.Name +
                                                 "\" exceeds the maximum number of internal layers allowed(" +
                                                 126.ToString() + ").  This layer has been skipped");
                }
                else if (tempLayer.LayerType == MELayer.TMELayerType.eMEPlaneLayer)
                {
                    TranslateUtils.AddLogMessage("Error - Internal Plane Layer \"" + tempLayer.Name +
                                                 "\" exceeds the maximum number of internal plane layers allowed(" +
                                                 65535.ToString() + ").  This layer has been skipped");
                }
                else
                {
                    TranslateUtils.AddLogMessage("Error - Mechanical Layer \"" + tempLayer.Name +
                                                 "\" exceeds the maximum number of mechanical layers allowed(" +
                                                 1024.ToString() + ").  This layer has been skipped");
                }
            }
        }

        /// <summary>
        /// Logs the target board layer of every user slot from 1 up, after any remapping by
        /// ApplyLayerMap. A blank line is written first to separate this block.
        /// </summary>
        private void LogUserLayerMapping()
        {
            MELayer.TMELayer tempLayer;
            TranslateUtils.AddLogMessage("");
            for (int i = 1; i <= fUserLayers.Length - 1; i++)
            {
                tempLayer = fUserLayers[i];
                TranslateUtils.AddLogMessage("User Layer \"" + tempLayer.Name + "\" maps to " +
                                             tempLayer.ADLayer.ToString());
            }
        }
    }
}
