/*
 * Builds Gerber output file names for the layers of a PCB board, in one of two naming schemes
 * chosen by GetTargetFileName. The single-output scheme joins a category prefix, a function label
 * (drill, signal or plane), a side or position suffix and ".gbr". The other scheme appends a short
 * layer extension such as ".GTL" plus a number. Position numbers come from walking the board's
 * layer stacks or the lists from the shared static PcbHelperService. Rigid-flex boards with
 * separate component layers get extra handling for mechanical layers: a mechanical kind, a
 * sub-stack name and a Top or Bottom side.
 */
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Edp.Classes.DataHelpers;
using Basic;
using PCB;
using RT_GerberOutputs;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using View = RT_GerberOutputs.TOutputFormat;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// Stateless helpers apart from one shared service instance, so every method can be called in
    /// any order and needs only the board and layer passed in.
    /// </summary>
    public static class LayersHelper
    {
        /// <summary>
        /// One instance shared by all callers; GetLayerPositionNumber uses it to fetch the ordered
        /// plane and signal layer lists of a board.
        /// </summary>
        private static PcbHelperService pcbHelperService = new PcbHelperService();

        /// <summary>
        /// Two layers are treated as the same when their IDs match; no other field is compared.
        /// </summary>
        private static bool CompareLayers(TV7_Layer l1, TV7_Layer l2) => l1.ID == l2.ID;

        private static string ConcatStrings(string s1, string s2, string s3) => s1 + s2 + s3;

        /// <summary>
        /// Strips the directory and the last extension, so "C:\out\board.PcbDoc" gives "board".
        /// </summary>
        public static string ExtractFileName(string fileName)
        {
            return System.IO.Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>
        /// Picks one entry from a table indexed by category. Any file kind other than gk_OTHER is
        /// used directly as its integer value, so the array must reach that value. Otherwise the
        /// layer type decides, with the first match winning: 1 for electrical, 2 for solder mask, 3
        /// for keep-out, 4 for paste, 5 for mechanical.
        /// </summary>
        public static string ExtractStringFromGerberFileKindArray(string[] array, RT_PCB.IPCB_Board board, RT_GerberOutputs.TGerberFileKind fileKind, global::PCB.V7_Layer layer)
        {
            if (fileKind != RT_GerberOutputs.TGerberFileKind.gk_OTHER)
            {
                return array[(int)fileKind];
            }
            else if (layer.IsElectricalLayer())
            {
                return array[1];
            }
            else if (layer.IsSolderMaskLayer())
            {
                return array[2];
            }
            else if (layer.IsCoverlayOutlineLayer())
            {
                // Coverlay outlines take their text from the resources rather than from the array,
                // so the array needs no slot for them.
                return Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Coverlay;
            }
            else if (layer.IsKeepOutLayer())
            {
                return array[3];
            }
            else if (layer.IsPasteMaskLayer())
            {
                return array[4];
            }
            else if (layer.IsMechanicalLayer())
            {
                var _currValue = array[5];
                // With separate component layers, a mechanical layer's kind can move it off slot
                // 5. Kinds below the electrical layers and silkscreen kinds use slot 12, and kinds
                // between electrical layers use slot 4. With the prefix table that gives the
                // legend prefix and the paste prefix. Any other kind keeps slot 5.
                if (IsRigidFlexAdditionalLayersEnabled(board))
                {
                    switch (GetMechanicalLayerKind(layer, board))
                    {
                        case RT_PCB.TMechanicalLayerKind.eLowerThanElectricalNoSpecialLayer:
                        case RT_PCB.TMechanicalLayerKind.eLowerThanElectricalLayer:
                            _currValue = array[12];
                            break;

                        case RT_PCB.TMechanicalLayerKind.eBetweenElectricalNoSpecialLayer:
                        case RT_PCB.TMechanicalLayerKind.eBetweenElectricalLayer:
                            _currValue = array[4];
                            break;

                        case RT_PCB.TMechanicalLayerKind.eSilkScreenTop:
                        case RT_PCB.TMechanicalLayerKind.eSilkScreenBottom:
                            _currValue = array[12];
                            break;
                    }
                }

                return _currValue;
            }

            // Layers that match none of the categories, under gk_OTHER, get the generic Other
            // text.
            return Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Other;
        }

        /// <summary>
        /// A file kind counts as a drill kind when its enum member name equals a member name of
        /// DrillFileKinds. The two enums are linked by name, not by numeric value. Non-drill kinds
        /// are labelled Signal or Plane from the layer, or get an empty label, which later produces
        /// a doubled underscore that the caller collapses.
        /// </summary>
        public static string FileFunctionLabel(RT_GerberOutputs.TGerberFileKind fileKind, global::PCB.V7_Layer layer) => typeof(DrillFileKinds).GetEnumNames().ToList().Any(v => v == fileKind.ToString())
                ? Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Drill
                : layer.IsSignalLayer()
                    ? Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Signal
                    : layer.IsInternalPlaneLayer() ? Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Plane : string.Empty;

        public static string GetFileNamePrefix(RT_PCB.IPCB_Board board, RT_GerberOutputs.TGerberFileKind fileKind, global::PCB.V7_Layer layer)
        {
            // Position matters: each prefix sits at the index that
            // ExtractStringFromGerberFileKindArray reads for a file kind value or layer category.
            // Slot 0 is empty, and the sixteen entries cover indices 0 through 15.
            string[] prefixes = new string[] { string.Empty,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_CopperPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_SoldermaskPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_KeepOutPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_PastePrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_MechanicalPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_DrawingPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_DrillmapPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_ProfilePrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_NPTHPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_PTHPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_PlatedPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_LegendPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_PadsPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_BackdrillsPrefix,
                Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_uViasPrefix };

            return ExtractStringFromGerberFileKindArray(prefixes, board, fileKind, layer);
        }

        /// <summary>
        /// Returns the enum's default value whenever the kind cannot be read. That happens for a
        /// null board, a non-mechanical layer, a missing V7 layer stack, or a layer object that is
        /// not an IPCB_MechanicalLayer. Callers' switch statements send that value to their default
        /// branch or leave it unmatched.
        /// </summary>
        public static TMechanicalLayerKind GetMechanicalLayerKind(global::PCB.V7_Layer layer, RT_PCB.IPCB_Board board)
        {
            RT_PCB.TMechanicalLayerKind mechLayerKind = default(RT_PCB.TMechanicalLayerKind);
            if (board == null)
            {
                return mechLayerKind;
            }

            if (layer.IsMechanicalLayer())
            {
                RT_PCB.IPCB_LayerStack_V7 layerStack = board.GetState_LayerStack_V7();
                if (layerStack != null)
                {
                    RT_PCB.IPCB_MechanicalLayer layerObject = layerStack.GetState_LayerObject_V7(layer.Data) as RT_PCB.IPCB_MechanicalLayer;
                    if (layerObject != null)
                    {
                        mechLayerKind = layerObject.GetState_Kind();
                    }
                }
            }

            return mechLayerKind;
        }

        /// <summary>
        /// Returns an empty name unless the board uses separate component layers. Otherwise it
        /// scans every mechanical layer pair for one containing this layer and reads the sub-stack
        /// that pair belongs to. The loop does not stop at a match, so when several pairs contain
        /// the layer the last one sets the name.
        /// </summary>
        public static string GetMechanicalLayerStackName(global::PCB.V7_Layer layer, RT_PCB.IPCB_Board board)
        {
            var stackName = string.Empty;

            if (!IsRigidFlexAdditionalLayersEnabled(board))
            {
                return stackName;
            }

            for (int i = 0; i < board.GetState_MechanicalPairs().Count(); i++)
            {
                var layerPair = board.GetState_MechanicalPairs().GetState_LayerPair(i);
                if (CompareLayers(layerPair.Layer1, layer.Data) || CompareLayers(layerPair.Layer2, layer.Data))
                {
                    // The pair's sub-stack ID comes back as a string and is parsed as an int, so a
                    // non-numeric ID throws FormatException.
                    var layerStack = (board.GetState_MechanicalPairs() as RT_PCB.IPCB_MasterLayerStack).GetState_Substacks(int.Parse(board.GetState_MechanicalPairs().GetState_LayerPairLayerStackID(i)));
                    if (layerStack != null)
                    {
                        stackName = layerStack.GetState_Name();
                    }
                }
            }

            return stackName;
        }

        /// <summary>
        /// Returns the 1-based position of a mid or plane layer among the electrical layers of its
        /// own partition. A null board falls back to the layer's own number.
        /// </summary>
        public static int GetMidLayerOrderInStack(global::PCB.V7_Layer layer, IEnumerable<EmbeddedBoardInfo> embeddedBoards, RT_PCB.IPCB_Board board)
        {
            if (board == null)
            {
                return layer.Number();
            }

            int internalLayerOrder = 0;
            // The counter passed by ref is shared across all embedded boards and never reset, so
            // layers counted in one stack carry into the next.
            if (embeddedBoards != null && embeddedBoards.Count() > 0)
            {
                foreach (var embeddedBoardInfo in embeddedBoards)
                {
                    var layerStack = (embeddedBoardInfo.Board as RT_PCB.IPCB_EmbeddedBoard)?.GetState_ChildBoard()?.GetState_LayerStack();
                    if (layerStack == null)
                    {
                        // An entry whose Board is not an embedded board but a board itself is read
                        // through its own layer stack.
                        layerStack = (embeddedBoardInfo.Board as RT_PCB.IPCB_Board)?.GetState_LayerStack();
                    }

                    if (layerStack != null)
                    {
                        if (GetMidLayerOrderCore(layer, layerStack, ref internalLayerOrder))
                        {
                            return internalLayerOrder;
                        }
                        else if (internalLayerOrder > 0)
                        {
                            // Once some stack has counted same-partition layers without reaching
                            // the target, the search stops and that partial count is returned.
                            // Only stacks that counted nothing let the loop go on.
                            break;
                        }
                    }
                }
            }
            else
            {
                // Without embedded boards the main stack is used. If the layer is not in it, the
                // result is the total count of electrical layers sharing its partition.
                RT_PCB.IPCB_LayerStack layerStack = board.GetState_LayerStack();
                GetMidLayerOrderCore(layer, layerStack, ref internalLayerOrder);
                return internalLayerOrder;
            }

            return internalLayerOrder;
        }

        /// <summary>
        /// Walks the electrical layers in stack order, counting those in the target's partition,
        /// and returns true on reaching the target. The count is raised before the ID check, so the
        /// target counts itself. For example, if the target is the third same-partition layer,
        /// returnValue ends at 3.
        /// </summary>
        private static bool GetMidLayerOrderCore(global::PCB.V7_Layer layer, RT_PCB.IPCB_LayerStack layerStack, ref int returnValue)
        {
            for (var layerObject = layerStack.First(RT_PCB.TLayerClassID.eLayerClass_Electrical); layerObject != null; layerObject = layerStack.Next(RT_PCB.TLayerClassID.eLayerClass_Electrical, layerObject))
            {
                var currLayer = new global::PCB.V7_Layer(layerObject.V7_LayerID());
                if (currLayer.LayerPartition() == layer.LayerPartition())
                {
                    returnValue++;
                }

                if (CompareLayers(layerObject.V7_LayerID(), layer.Data))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The single-output extension format builds a descriptive ".gbr" name. Every other format
        /// appends the short layer extension, for example "board" + ".GTL".
        /// </summary>
        public static string GetTargetFileName(RT_PCB.IPCB_Board board, string boardFileName, IEnumerable<EmbeddedBoardInfo> embeddedBoards, global::PCB.V7_Layer layer, View format, int suggestedIndex = -1,
            RT_GerberOutputs.TGerberFileKind fileKind = RT_GerberOutputs.TGerberFileKind.gk_OTHER)
        {
            if (format == View.ovSingleOutput_ExtensionFormat)
            {
                return GetSingleOutputExtensionFormat(board, boardFileName, embeddedBoards, layer, suggestedIndex, fileKind);
            }
            else
            {
                return boardFileName + LayerToString(board, layer, suggestedIndex, fileKind);
            }
        }

        /// <summary>
        /// Checks run in order and the first match wins. Solder mask is tested first, so solder
        /// mask layers that are also dielectric get the bare extension with no number. A
        /// suggestedIndex above zero is only used when none of the numbered layer types matched.
        /// </summary>
        public static string LayerToString(RT_PCB.IPCB_Board board, global::PCB.V7_Layer layer, int suggestedIndex = -1, RT_GerberOutputs.TGerberFileKind fileKind = RT_GerberOutputs.TGerberFileKind.gk_OTHER)
        {
            if (layer.IsSolderMaskLayer())
            {
                return GetLayerBaseExt(layer);
            }
            else if (layer.IsCoverlayOutlineBottomLayer() || layer.IsCoverlayOutlineTopLayer())
            {
                // The sub-stack index is 0-based and is shifted to 1-based, so the first top
                // coverlay gives ".GCT1".
                return GetLayerBaseExt(layer) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
            }
            else if (layer.IsInternalPlaneLayer() || layer.IsMidLayer())
            {
                int layerPosNumber = GetLayerPositionNumber(board, layer);
                return GetLayerBaseExt(layer) + layerPosNumber.ToString();
            }
            else if (layer.IsMechanicalLayer() || layer.IsDielectricLayer())
            {
                return GetLayerBaseExt(layer) + layer.Number().ToString();
            }
            else if (suggestedIndex > 0)
            {
                return GetLayerBaseExt(layer) + suggestedIndex.ToString();
            }
            else if (fileKind == RT_GerberOutputs.TGerberFileKind.gk_COMPONENT_LAYER)
            {
                // The component-layer file kind is given the mechanical extension without any
                // number.
                return ".GM";
            }
            return GetLayerBaseExt(layer);
        }

        /// <summary>
        /// Plane layers get a 1-based position in the service's plane list. Mid layers get the raw
        /// 0-based index in the service's signal list, so their number depends on which layers that
        /// list puts first. A layer not found in its list falls back to layer.Number().
        /// </summary>
        private static int GetLayerPositionNumber(RT_PCB.IPCB_Board board, global::PCB.V7_Layer layer)
        {
            if (layer.IsInternalPlaneLayer())
            {
                List<global::PCB.V7_Layer> internalPlaneV7Layers = pcbHelperService
                    .GetInternalPlaneLayers(board)
                    .Select(x =>
                    {
                        return new global::PCB.V7_Layer(x.V7_LayerID());
                    })
                    .ToList();
                for (int i = 0; i < internalPlaneV7Layers.Count; i++)
                {
                    if (internalPlaneV7Layers[i].ID == layer.ID)
                    {
                        return i + 1;
                    }
                }
            }

            //Mid Layers
            if (layer.IsMidLayer())
            {
                List<global::PCB.V7_Layer> internalSignalLayers = pcbHelperService
                    .GetSignalLayers(board, false)
                    .Select(x =>
                    {
                        return new global::PCB.V7_Layer(x.V7_LayerID());
                    })
                    .ToList();
                for (int i = 0; i < internalSignalLayers.Count; i++)
                {
                    if (internalSignalLayers[i].ID == layer.ID)
                    {
                        return i;
                    }
                }
            }

            return layer.Number();
        }

        /// <summary>
        /// The first matching test wins, so the pad master and coverlay tests come before the
        /// generic layer tests. Many unrelated layer types share the generic ".GBR" extension.
        /// </summary>
        private static string GetLayerBaseExt(global::PCB.V7_Layer layer)
        {
            if (layer.IsTopPadMasterPlot())
            {
                return ".GPT"; //eTopPadMasterPlot
            }
            else if (layer.IsBottomPadMasterPlot())
            {
                return ".GPB"; //eBottomPadMasterPlot
            }
            else if (layer.IsCoverlayOutlineTopLayer())
            {
                return ".GCT"; //eCoverlayOutlineTop
            }
            else if (layer.IsCoverlayOutlineBottomLayer())
            {
                return ".GCB"; //eCoverlayOutlineBottom
            }
            else if (layer.IsIgnoreLayer())
            {
                return ".GBR"; //eIgnore
            }
            else if (layer.IsMidLayer())
            {
                return ".G";//eMidLayer1
            }
            else if (layer.IsInternalPlaneLayer())
            {
                return ".GP"; //eInternalPlane1
            }
            else if (layer.IsMechanicalLayer())
            {
                return ".GM";// eMechanical1
            }
            else if (layer.IsTopLayer())
            {
                return ".GTL"; //eTopLayer
            }
            else if (layer.IsBottomLayer())
            {
                return ".GBL"; //eBottomLayer
            }
            else if (layer.IsTopOverlay())
            {
                return ".GTO"; //eTopOverlay
            }
            else if (layer.IsBottomOverlay())
            {
                return ".GBO"; //eBottomOverlay
            }
            else if (layer.IsTopPaste())
            {
                return ".GTP"; //eTopPaste
            }
            else if (layer.IsBottomPaste())
            {
                return ".GBP"; //eBottomPaste
            }
            else if (layer.IsTopSolder())
            {
                return ".GTS"; //eTopSolder
            }
            else if (layer.IsBottomSolder())
            {
                return ".GBS"; //eBottomSolder
            }
            else if (layer.IsDrillGuide())
            {
                return ".GG"; //eDrillGuide
            }
            else if (layer.IsKeepOutLayer())
            {
                return ".GKO"; //eKeepOutLayer
            }
            else if (layer.IsDrillDrawing())
            {
                return ".GD"; //eDrillDrawing
            }
            else if (layer.IsMultiLayer())
            {
                return ".GML"; //eMultiLayer
            }
            else if (layer.IsBackGroundLayer())
            {
                return ".GBR"; //eBackGround
            }
            else if (layer.IsConnectLayer())
            {
                return ".GCL"; //eConnectLayer
            }
            else if (layer.IsDRCErrorLayer())
            {
                return ".GBR"; //eDRCErrorLayer
            }
            else if (layer.IsHighlightLayer())
            {
                return ".GBR"; //eHighlight
            }
            else if (layer.IsGridColor1())
            {
                return ".GBR"; //eGridColor1
            }
            else if (layer.IsGridColor10())
            {
                return ".GBR"; //eGridColor10
            }
            else if (layer.IsPadHoleLayer())
            {
                return ".GBR"; //ePadHoleLayer
            }
            else if (layer.IsViaHoleLayer())
            {
                return ".GBR"; //eViaHoleLayer
            }
            else
            {
                // Any layer type not listed also gets ".GBR", so this method never returns null or
                // empty.
                return ".GBR";
            }
        }

        /// <summary>
        /// Builds "_prefix_label_suffix", collapses the doubled underscores, appends suggestedIndex
        /// when positive, drops one trailing underscore, then wraps the result as boardFileName +
        /// name + ".gbr". For example, a top copper layer with prefix P, label L and Top text T
        /// gives boardFileName + "_P_L_T.gbr".
        /// </summary>
        private static string GetSingleOutputExtensionFormat(RT_PCB.IPCB_Board board, string boardFileName, IEnumerable<EmbeddedBoardInfo> embeddedBoards, global::PCB.V7_Layer layer, int suggestedIndex = -1,
            RT_GerberOutputs.TGerberFileKind fileKind = RT_GerberOutputs.TGerberFileKind.gk_OTHER)
        {
            // These layer types override the caller's fileKind, so their prefix comes from the
            // enum's index into the prefix table instead of from the layer category.
            if (layer.IsTopOverlay() || layer.IsBottomOverlay())
            {
                fileKind = RT_GerberOutputs.TGerberFileKind.gfkOverlay;
            }
            else if (layer.IsTopPadMasterPlot() || layer.IsBottomPadMasterPlot())
            {
                fileKind = RT_GerberOutputs.TGerberFileKind.gfkPadMaster;
            }
            else if (layer.IsDrillDrawing())
            {
                fileKind = RT_GerberOutputs.TGerberFileKind.gfkDrillDrawing;
            }
            else if (layer.IsDrillGuide())
            {
                fileKind = RT_GerberOutputs.TGerberFileKind.gfkDrillGuide;
            }

            string targetFileName = "_" + GetFileNamePrefix(board, fileKind, layer);

            // Appends only an underscore, because the middle part is empty.
            targetFileName = ConcatStrings(targetFileName, string.Empty, "_");

            targetFileName = ConcatStrings(targetFileName, FileFunctionLabel(fileKind, layer), "");

            if (layer.IsCoverlayOutlineLayer())
            {
                if (layer.IsCoverlayOutlineTopLayer())
                {
                    // Coverlay names carry the side and the 1-based sub-stack index, for example
                    // "_Top_1" for the first top coverlay.
                    targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Top + "_" +
                       (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
                }
                else
                {
                    targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Bot + "_" +
                       (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
                }
            }
            else if (layer.IsMechanicalLayer())
            {
                // With separate component layers, a mechanical layer is named by side and
                // sanitised sub-stack name. Note that the bottom side uses the Bottom resource
                // here, while other layers use Bot.
                if (IsRigidFlexAdditionalLayersEnabled(board))
                {
                    var mechLayerStackName = GetMechanicalLayerStackName(layer, board);
                    switch (GetMechanicalLayerKind(layer, board))
                    {
                        case RT_PCB.TMechanicalLayerKind.eLowerThanElectricalNoSpecialLayer:
                        case RT_PCB.TMechanicalLayerKind.eSilkScreenTop:
                        case RT_PCB.TMechanicalLayerKind.eBetweenElectricalNoSpecialLayer:
                            targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Top + "_" + SafeFileFunctionString(mechLayerStackName);
                            break;

                        case RT_PCB.TMechanicalLayerKind.eLowerThanElectricalLayer:
                        case RT_PCB.TMechanicalLayerKind.eBetweenElectricalLayer:
                        case RT_PCB.TMechanicalLayerKind.eSilkScreenBottom:
                            targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Bottom + "_" + SafeFileFunctionString(mechLayerStackName);
                            break;

                        default:
                            // Mechanical kinds that match no side, including the default returned
                            // when the kind cannot be read, fall back to the layer number.
                            targetFileName = targetFileName + "_" + layer.Number().ToString();
                            break;
                    }
                }
                else
                {
                    // Without separate component layers the prefix and label built so far are
                    // discarded. The name becomes just "_" plus the board's sanitised layer name.
                    targetFileName = "_" + SafeFileFunctionString(board.LayerName(layer.Data));
                }
            }
            else if (layer.IsDielectricLayer() && !layer.IsSolderMaskLayer())
            {
                targetFileName = targetFileName + "_" + layer.Number().ToString();
            }
            else if (layer.IsMidLayer())
            {
                targetFileName = targetFileName + "_" + GetMidLayerOrderInStack(layer, embeddedBoards, board).ToString();
            }
            else if (layer.IsInternalPlaneLayer())
            {
                targetFileName = targetFileName + "_" + GetMidLayerOrderInStack(layer, embeddedBoards, board).ToString();
            }
            else if (layer.IsTopLayer() || layer.IsTopPaste() || layer.IsTopSolder() || layer.IsTopOverlay() || layer.IsTopPadMasterPlot())
            {
                targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Top;
            }

            else if (layer.IsBottomLayer() || layer.IsBottomPaste() || layer.IsBottomSolder() || layer.IsBottomOverlay() || layer.IsBottomPadMasterPlot())
            {
                targetFileName = targetFileName + "_" + Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_Bot;
            }

            // Empty prefixes or labels leave runs of underscores. Two passes reduce any run of up
            // to four underscores to one: "___Top" becomes "__Top" and then "_Top".
            targetFileName = targetFileName.Replace("__", "_");
            targetFileName = targetFileName.Replace("__", "_");

            // Mechanical names already end in a name or number, so an extra underscore separates
            // the index from them; other names get the index appended directly.
            if (suggestedIndex > 0)
            {
                if (layer.IsMechanicalLayer())
                {
                    targetFileName += "_";
                }
                targetFileName += suggestedIndex.ToString();
            }

            //уберем символ "_" в конце имени файла
            if (targetFileName.EndsWith("_"))
            {
                targetFileName = targetFileName.Substring(0, targetFileName.Length - 1);
            }

            return boardFileName + targetFileName + ".gbr";
        }

        /// <summary>
        /// Walks every layer of the V7 stack from the first, counting electrical layers, and stops
        /// at the target. The target is counted only if it is electrical. For a stack of Top,
        /// dielectric and then the target mid layer, the result is 2. If the layer is absent, the
        /// total electrical count is returned.
        /// </summary>
        public static int GetElectricalLayerNumber(RT_PCB.IPCB_Board board, global::PCB.V7_Layer layer)
        {
            int elNumber = 0;

            RT_PCB.IPCB_LayerStack_V7 layerStack = board.GetState_LayerStack_V7();
            RT_PCB.IPCB_LayerObject_V7 layerObject = layerStack.FirstLayer();
            while (layerObject != null)
            {
                global::PCB.V7_Layer currLayer = new global::PCB.V7_Layer(layerObject.V7_LayerID());
                if (currLayer.IsElectricalLayer())
                {
                    elNumber++;
                }

                // The count is raised before this check, so the target itself is included in the
                // result.
                if (layerObject.V7_LayerID().Equals(layer.Data))
                {
                    break;
                }

                layerObject = layerStack.NextLayer(layerObject);
            }

            return elNumber;
        }

        /// <summary>
        /// Reports whether the board separates component layers, which switches on the rigid-flex
        /// naming in the methods above; a null board reports false.
        /// </summary>
        public static bool IsRigidFlexAdditionalLayersEnabled(RT_PCB.IPCB_Board board)
        {
            bool result = false;
            if (board == null)
            {
                return result;
            }

            // A direct cast is used, so a non-null board must implement IPCB_BoardEx2.
            RT_PCB.IPCB_BoardEx2 boardEx = (RT_PCB.IPCB_BoardEx2)board;
            if (boardEx != null)
            {
                result = boardEx.GetState_SeparateComponentLayers();
            }
            return result;
        }

        /// <summary>
        /// Replaces each asterisk, percent sign, space, comma, double quote and forward slash with
        /// an underscore, so "Mech 1/Top" becomes "Mech_1_Top". Other characters, including
        /// backslashes, are left unchanged.
        /// </summary>
        public static string SafeFileFunctionString(string source)
        {
            string result = source;
            var invalidCharForFileFunction = "*% ,\"/";
            for (int i = 0; i < invalidCharForFileFunction.Length; i++)
            {
                result = result.Replace(invalidCharForFileFunction[i], '_');
            }

            return result;
        }
    }
}
