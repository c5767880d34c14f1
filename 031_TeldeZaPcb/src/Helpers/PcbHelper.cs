/*
 * Static extension helpers over the PCB editor API, with no state of their own beyond the shared
 * client in GlobalVars. The substack readers build PcbSubstackDescription trees from one of two
 * sources: the board's master layer stack, or the layer stack manager document. Each tree holds
 * layer descriptions, then via spans whose start and stop layers are resolved against the layers
 * already collected. EnumerateComponentLayerPairs produces the LayerPair array that
 * GetLayerKindAttribute needs to add pair flags. Other members expand groups into member
 * primitives or ids, swap layer colour byte order, serialize geometry to JSON, read feature
 * switches and measure track and arc widths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Contracts.V2;
using TeldeZa.Helpers;
using TeldeZa.Objects;
using TeldeZa.Pcb.Helpers.Pcb;
using TeldeZa.Pcb.Serialization;
using TeldeZa.Pcb.Types;
using Melnotro.Implementation.PcbObjectModel;
using Basic;
using DXP;
using Newtonsoft.Json;
using PCB;
using PCBInterfaces;
using Rt_LayerStackManager.Interfaces;
using RT_Comparison.Interfaces;
using RT_PCB;
using GlobalVars = DXP.GlobalVars;

namespace TeldeZa.Pcb.Helpers
{
    /// <summary>
    /// Every member is an extension or a plain static helper. Nothing is cached between calls, so
    /// each call queries the board, the server or the options afresh.
    /// </summary>
    public static class PcbHelper
    {
        /// <summary>
        /// Safe line width get
        /// </summary>
        /// <param name="prim"></param>
        /// <returns></returns>
        private static int GetPrimWidth(this IPCB_Primitive prim)
        {
            // Picks the width property by object id: arcs give their line width, tracks their
            // width, and every other kind gives 0.
            return prim.GetState_ObjectID() switch
            {
                TObjectId.eArcObject => (prim as IPCB_Arc)!.GetState_LineWidth(),
                TObjectId.eTrackObject => (prim as IPCB_Track)!.GetState_Width(),
                _ => 0
            };
        }

        /// <summary>
        /// Checks run in this order, and any failure returns false: the primitive must be free,
        /// must not be a smart union child, and must neither be a dimension nor belong to one.
        /// </summary>
        public static bool IsValidForCompare(this IPCB_Primitive pcbPrim)
        {
            // - skip primitives in Component Classes (we can't show their properties)
            if (!pcbPrim.IsFreePrimitive()) return false;

            // - skip smartunion children (can't select their parent object - org.smartunion)
            if (EdpHelper.IsSmartUnionChild(pcbPrim)) return false;

            // - skip dimensions
            if (pcbPrim.GetState_Dimension() != null || pcbPrim.GetState_InDimension()) return false;

            // Only primitives that passed all three checks get here.
            return true;
        }

        /// <summary>
        /// Returns the X size of the board outline bounding box
        /// </summary>
        /// <param name="pcbBoardOutline"></param>
        /// <returns></returns>
        public static int GetSizeX(this IPCB_BoardOutline pcbBoardOutline)
        {
            // Width is Right minus Left of the outline's bounding rectangle, so a Left of 1000 and
            // a Right of 5000 gives 4000.
            var rect = pcbBoardOutline.BoundingRectangle();
            return rect.Right - rect.Left;
        }

        /// <summary>
        /// Returns the Y size of the board outline bounding box
        /// </summary>
        /// <param name="pcbBoardOutline"></param>
        /// <returns></returns>
        public static int GetSizeY(this IPCB_BoardOutline pcbBoardOutline)
        {
            var rect = pcbBoardOutline.BoundingRectangle();
            // Top minus Bottom, so Top must be the larger Y value for the result to be positive.
            return rect.Top - rect.Bottom;
        }

        /// <summary>
        /// Lazy iterator that yields one description per mechanical pair, in pair index order.
        /// Layer names are resolved through the board, and the kind is read by the same index.
        /// </summary>
        internal static IEnumerable<PcbMechanicalLayerPairDescription> GetMechLayerPairsData(this IPCB_Board pcbBoard)
        {
            pcbBoard.GetState_MasterStack();
            var pcbMechanicalPairs = pcbBoard.GetState_MechanicalPairs();
            // Count() is re-evaluated on each pass. GetState_LayerPair and GetState_LayerPairKind
            // both use i, so the pair and its kind stay aligned.
            for (int i = 0; i < pcbMechanicalPairs.Count(); i++)
            {
                var pair = pcbMechanicalPairs.GetState_LayerPair(i);
                yield return new PcbMechanicalLayerPairDescription
                {
                    Layer1 = pair.Layer1,
                    Layer2 = pair.Layer2,
                    Layer1Name = pcbBoard.LayerName(pair.Layer1),
                    Layer2Name = pcbBoard.LayerName(pair.Layer2),
                    PairKind = pcbMechanicalPairs.GetState_LayerPairKind(i)
                };
            }
        }

        /// <summary>
        /// Builds the full list eagerly, despite the IEnumerable return type. Substack 0 is marked
        /// as main.
        /// </summary>
        internal static IEnumerable<PcbSubstackDescription> GetSubstackDataFromPcb(this IPCB_Board pcbBoard)
        {
            var result = new List<PcbSubstackDescription>();
            var pcbMasterLayerStack = pcbBoard.GetState_MasterStack();
            pcbBoard.GetState_MasterStack();
            // Substacks come from the master stack by index, so Index matches the stack's own
            // ordering.
            for (int substackIndex = 0; substackIndex < pcbMasterLayerStack.SubstackCount(); substackIndex++)
            {
                var pcbSubstack = pcbMasterLayerStack.GetState_Substacks(substackIndex);
                var substack = new PcbSubstackDescription();
                result.Add(substack);
                // Ids are upper-cased here and on the via span side below, so the start and stop
                // lookups compare ids without regard to case.
                substack.Id = pcbSubstack.Id()?.ToUpper();
                substack.Name = pcbSubstack.GetState_Name();
                substack.Index = substackIndex;
                substack.IsFlex = pcbSubstack.GetState_IsFlex();
                substack.IsMain = substackIndex == 0;
                // True when the master stack has zero or one substack, and the same value is set
                // on every substack.
                substack.IsOnlyOne = pcbMasterLayerStack.SubstackCount() <= 1;
                // n counts only the layers kept in this substack. Positions are 1-based and
                // contiguous because paste mask layers are skipped before n is incremented.
                var n = 0;
                var iter = pcbSubstack.Iterator();
                iter.SetBeforeFirst();
                while (iter.Next())
                {
                    var layer = iter.LayerObject();
                    // Paste mask layers are left out of Layers entirely, so a via span that starts
                    // or stops on one finds no matching layer.
                    if (new V7_Layer(layer.V7_LayerID()).IsPasteMaskLayer())
                    {
                        continue;
                    }

                    var lsmLayer = new PcbLayerDescription();
                    substack.Layers.Add(lsmLayer);
                    lsmLayer.ParentStack = substack;
                    // The direct cast throws InvalidCastException if a layer object does not
                    // implement IPCB_LayerObject2.
                    lsmLayer.Id = ((IPCB_LayerObject2)layer).Id()?.ToUpper();
                    lsmLayer.Name = layer.GetState_LayerName();
                    // For example, with layers TopPaste, TopOverlay and Top, TopOverlay gets 1 and
                    // Top gets 2.
                    lsmLayer.PositionInStack = ++n;
                    lsmLayer.Material = EdpHelper.GetMaterialName(layer);
                    // Thickness is the layer's Z bottom minus its Z top in the master stack.
                    lsmLayer.Thickness = pcbMasterLayerStack.Get_ZBottom(layer) - pcbMasterLayerStack.Get_ZTop(layer);
                    lsmLayer.IsPlane = layer as IPCB_InternalPlane != null;
                    lsmLayer.V7Id = layer.V7_LayerID().ID;
                    lsmLayer.LayerTypeId = LsmHelper.GetLayerTypeGuid(layer)?.ToUpper();

                    // Only dielectric layers carry a constant and a loss tangent; other layers
                    // keep the description's defaults.
                    if (layer is IPCB_DielectricLayer pcbDielectricLayer)
                    {
                        lsmLayer.DielectricConstant = pcbDielectricLayer.GetState_DielectricConstant();
                        lsmLayer.LossTangent = pcbDielectricLayer.GetState_DielectricLossTangent();
                    }
                }

                // All drill layer pairs of the board are fetched once per substack, then filtered
                // to the ones defined in this substack.
                var pcbLayerStackViaSpans = EdpHelper.GetDrillLayerPairs(pcbBoard)
                    .Where(d => d.IsDefinedIn(pcbSubstack.Id()))
                    .ToList();
                foreach (var pcbViaSpan in pcbLayerStackViaSpans)
                {
                    var lsmViaSpan = new PcbViaSpanDescription();
                    substack.ViaSpans.Add(lsmViaSpan);
                    lsmViaSpan.ParentStack = substack;
                    // The span's id is a handle from PcbHandles rather than a stack id.
                    lsmViaSpan.Id = PcbHandles.GetHandle(pcbViaSpan);
                    lsmViaSpan.Name = pcbViaSpan.GetState_Description();
                    lsmViaSpan.Type = pcbViaSpan.GetState_DrillLayerPairType().ToLsmViaSpanType();

                    // The as cast and the null-conditional calls give a null id when the start
                    // layer is missing or lacks IPCB_LayerObject2. In that case no layer matches
                    // and StartLayer stays null.
                    var startLayerId = (pcbViaSpan.GetState_StartLayer() as IPCB_LayerObject2)?.Id()?.ToUpper();
                    lsmViaSpan.StartLayer = substack.Layers.Where(l => l.Id == startLayerId).FirstOrDefault();

                    var stopLayerId = (pcbViaSpan.GetState_StopLayer() as IPCB_LayerObject2)?.Id()?.ToUpper();
                    lsmViaSpan.StopLayer = substack.Layers.Where(l => l.Id == stopLayerId).FirstOrDefault();
                    // Mirrored is only computed when both ends were found; otherwise it keeps its
                    // default.
                    if (lsmViaSpan.StartLayer != null && lsmViaSpan.StopLayer != null)
                    {
                        // Start deeper than stop means mirrored. For example, a start at position
                        // 5 and a stop at position 2 gives true.
                        lsmViaSpan.Mirrored = lsmViaSpan.StartLayer.PositionInStack > lsmViaSpan.StopLayer.PositionInStack;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Iterator that yields exactly one stackup description. Because it is an iterator, neither
        /// exception below is raised until the result is enumerated.
        /// </summary>
        internal static IEnumerable<PcbStackupDescription> GetStackupDataFromLsm(this IPCB_Board pcbBoard)
        {
            var lsmDoc = LsmHelper.GetLsmDocumentFromPcb(GlobalVars.Client, pcbBoard);
            if (lsmDoc == null) throw new Exception($"Cannot get LSM document from PCB \"{pcbBoard.GetState_FileName()}\"");

            var stackup = lsmDoc.GetState_Stackup();
            var lsmStackup2 = stackup as ILsmSdkStackup2;
            // Copper, plating, temperature and roughness values are only reachable through the
            // ILsmSdkStackup2 interface.
            if (lsmStackup2 == null) throw new Exception($"Cannot get {nameof(ILsmSdkStackup2)} interface");

            var result = new PcbStackupDescription();
            result.CopperResistance = lsmStackup2.GetState_CopperResistance();
            result.ViaPlatingThickness_mil = lsmStackup2.GetState_ViaPlatingThickness_mil();
            result.AmbientTemperature = lsmStackup2.GetState_AmbientTemperature();
            result.TemperatureRise = lsmStackup2.GetState_TemperatureRise();
            // The raw model value is narrowed to a byte before being cast to TRoughnessModelType.
            result.RoughnessModelType = (TRoughnessModelType)(byte)lsmStackup2.GetState_RoughnessModelType();
            // Surface roughness and roughness factor are read only when a roughness model is in
            // use; with no roughness they keep their defaults.
            if (result.RoughnessModelType != TRoughnessModelType.RoughnessModel_NoRoughness)
            {
                result.SurfaceRoughness = lsmStackup2.GetState_RoughnessFactorModelSR_mm();
                result.RoughnessFactor = lsmStackup2.GetState_RoughnessFactorModelRFPercent();
            }

            yield return result;
        }

        /// <summary>
        /// Same description shape as GetSubstackDataFromPcb, but read from the layer stack manager
        /// document. This method is not an iterator, so a missing document throws at the call
        /// itself.
        /// </summary>
        internal static IEnumerable<PcbSubstackDescription> GetSubstackDataFromLsm(this IPCB_Board pcbBoard)
        {
            var lsmDoc = LsmHelper.GetLsmDocumentFromPcb(GlobalVars.Client, pcbBoard);
            if (lsmDoc == null) throw new Exception($"Cannot get LSM document from PCB \"{pcbBoard.GetState_FileName()}\"");

            var stackup = lsmDoc.GetState_Stackup();
            var result = new List<PcbSubstackDescription>();

            // Null substacks are dropped before indexing, so Index, IsMain and IsOnlyOne refer to
            // the filtered list.
            var lsmSubstacks = lsmDoc.GetLayerStacks().Where(s => s != null).ToList();
            for (int substackIndex = 0; substackIndex < lsmSubstacks.Count; ++substackIndex)
            {
                var lsmSubstack = lsmSubstacks[substackIndex];
                var substack = new PcbSubstackDescription();
                result.Add(substack);
                substack.Id = lsmSubstack.GetState_Id()?.ToUpper();
                substack.Name = lsmSubstack.GetState_Name();
                substack.Index = substackIndex;
                substack.IsFlex = lsmSubstack.GetState_IsFlex();
                substack.IsMain = substackIndex == 0;
                substack.IsOnlyOne = lsmSubstacks.Count <= 1;
                var lsmLayers = lsmSubstack.GetLayers().ToList();
                // layerIndex advances over every layer, including disabled ones, while only
                // enabled layers are added.
                for (int layerIndex = 0; layerIndex < lsmLayers.Count; ++layerIndex)
                {
                    ILsmSdkLayer2 layer = lsmLayers[layerIndex];
                    if (layer.GetState_IsEnabled())
                    {
                        var lsmLayer = new PcbLayerDescription();
                        substack.Layers.Add(lsmLayer);
                        lsmLayer.ParentStack = substack;
                        lsmLayer.Id = layer.GetState_Id()?.ToUpper();
                        lsmLayer.Name = layer.GetState_Name();
                        // PositionInStack is the 0-based index in the full layer list, so disabled
                        // layers leave gaps. For example, enabled, disabled, enabled gives 0 and
                        // 2. This differs from the 1-based contiguous positions of the PCB reader.
                        lsmLayer.PositionInStack = layerIndex;
                        lsmLayer.Material = layer.GetState_MaterialName();
                        var thickness = layer.GetState_Thickness();
                        if (thickness.HasValue)
                        {
                            // The value is first converted from its own length unit to mils, then
                            // to board coordinates. Without a value, Thickness keeps its default.
                            lsmLayer.Thickness = thickness.Value.LsmLengthUnitToMil(thickness.LengthUnit).MilToCoord();
                        }

                        var dielectricConstant = layer.GetState_DielectricConstant2();
                        if (dielectricConstant.HasValue)
                        {
                            lsmLayer.DielectricConstant = dielectricConstant.Value;
                        }

                        var lossTangent = layer.GetState_LossTangent2();
                        if (lossTangent.HasValue)
                        {
                            lsmLayer.LossTangent = lossTangent.Value;
                        }

                        var weight = layer.GetState_Weight();
                        if (weight.HasValue)
                        {
                            // Weight is converted from its mass unit to ounces, and only when the
                            // document holds a value.
                            lsmLayer.Weight = weight.Value.LsmMassUnitToOunce(weight.MassUnit);
                        }

                        lsmLayer.LayerTypeId = layer.GetState_TypeId()?.ToUpper();
                    }
                }

                // Spans are read from the substack itself, with true passed to GetViaSpans.
                var lsmViaSpans = lsmSubstack.GetViaSpans(true).ToList();
                foreach (var lsmViaSpan in lsmViaSpans)
                {
                    var viaSpan = new PcbViaSpanDescription();
                    substack.ViaSpans.Add(viaSpan);
                    viaSpan.ParentStack = substack;
                    viaSpan.Id = PcbHandles.GetHandle(lsmViaSpan);
                    viaSpan.Name = lsmViaSpan.GetState_AutoName();
                    viaSpan.Type = lsmViaSpan.GetState_Type();
                    // Here Mirrored comes straight from the span's symmetric flag instead of being
                    // derived from layer positions.
                    viaSpan.Mirrored = lsmViaSpan.GetState_IsSymmetric();

                    string startLayerId = lsmViaSpan.GetState_StartLayerId()?.ToUpper();
                    // A start or stop on a disabled layer finds no entry in Layers and stays null.
                    viaSpan.StartLayer = substack.Layers.Where(l => l.Id == startLayerId).FirstOrDefault();

                    string stopLayerId = lsmViaSpan.GetState_StopLayerId()?.ToUpper();
                    viaSpan.StopLayer = substack.Layers.Where(l => l.Id == stopLayerId).FirstOrDefault();
                }
            }

            return result;
        }

        /// <summary>
        /// If primitive is a group, expand the group to all pcb primitives including empty group and all childs groups objects
        /// </summary>
        /// <param name="prim"></param>
        /// <param name="includeThisPrim"></param>
        /// <returns></returns>
        public static IEnumerable<IPCB_Primitive> ExpandPrimitive(this IPCB_Primitive prim, bool includeThisPrim = true)
        {
            // With includeThisPrim false and a non-group primitive, the sequence is empty.
            if (includeThisPrim) yield return prim;

            // Only group primitives are expanded. The shown code walks one level of
            // GetGroupObjects and does not recurse into nested groups.
            if (prim is IPCB_Group group)
            {
                if (prim is IPCB_Component comp)
                {
                    // A component additionally yields its name and comment text objects, ahead of
                    // its group members.
                    yield return comp.GetState_Name();
                    yield return comp.GetState_Comment();
                }

                foreach (IPCB_Primitive subPrim in group.GetGroupObjects())
                    yield return subPrim;
            }
        }

        /// <summary>
        /// If primitive is a group, expand the group to all pcb primitives including empty group and all childs groups objects
        /// </summary>
        /// <param name="prim"></param>
        /// <returns></returns>
        public static IEnumerable<uint> GetSubPrimitiveIds(this IPCB_Primitive prim)
        {
            // A group yields the local unique ids of its members (plus name and comment for a
            // component) but not its own id. A non-group yields only its own id.
            if (prim is IPCB_Group group)
            {
                if (prim is IPCB_Component comp)
                {
                    // The direct casts throw InvalidCastException if an object does not implement
                    // IPCB_Primitive3.
                    yield return ((IPCB_Primitive3)comp.GetState_Name()).GetLocalUniqueID();
                    yield return ((IPCB_Primitive3)comp.GetState_Comment()).GetLocalUniqueID();
                }

                foreach (IPCB_Primitive subPrim in group.GetGroupObjects())
                    yield return ((IPCB_Primitive3)subPrim).GetLocalUniqueID();
            }
            else
            {
                yield return ((IPCB_Primitive3)prim).GetLocalUniqueID();
            }
        }

        /// <summary>
        /// Color.FromArgb(int) reads the value as 0xAARRGGBB, so swapping B and R reverses the byte
        /// order. For example, 0x000000FF with opacity 255 becomes 0xFFFF0000. The incoming alpha
        /// byte is discarded, and an opacity outside 0 to 255 makes FromArgb throw.
        /// </summary>
        private static int BGRtoRGB(int color, int opacity)    
        {    
            var cBGR = Color.FromArgb(color); 
            var cRGB = Color.FromArgb(opacity, cBGR.B, cBGR.G, cBGR.R);
            return cRGB.ToArgb();
        }

        /// <summary>
        /// The int is read as 0xAARRGGBB, so its alpha byte appears last in the string.
        /// </summary>
        public static string ColorToHexRGBA(int color)
        {
            return ColorToHexRGBA(Color.FromArgb(color));
        }

        public static string ColorToHexRGBA(Color color)
        {
            // Produces lowercase two-digit hex in R, G, B, A order. For example, A=255, R=16,
            // G=32, B=48 gives "#102030ff".
            return $"#{color.R.ToString("x2")}{color.G.ToString("x2")}{color.B.ToString("x2")}{color.A.ToString("x2")}";
        }

        /// <summary>
        /// Reads the layer colour from the PCB server's system options and returns it byte-swapped
        /// with full opacity.
        /// </summary>
        public static int GetLayerColor(this RT_ClientServerInterface.IClient client, TV7_Layer layer)
        {
            var pcbServer = EdpHelper.GetPcbServer(client);
            var options = pcbServer.GetState_SystemOptions();
            var color = (int)options.GetState_LayerColors_V7(layer);
            // The options store the colour as uint; it is cast to int before the swap.
            return BGRtoRGB(color, 255);
        }

        public static void SetLayerColor(this RT_ClientServerInterface.IClient client, TV7_Layer layer, int color)
        {
            var pcbServer = EdpHelper.GetPcbServer(client);
            var options = pcbServer.GetState_SystemOptions();
            // Swaps the byte order back before storing, writing an opacity of 0 into the alpha
            // byte.
            options.SetState_LayerColors_V7(layer, (uint)BGRtoRGB(color, 0));
        }

        /// <summary>
        /// Pairs a top and bottom layer object under a display name; produced by
        /// EnumerateComponentLayerPairs.
        /// </summary>
        public struct LayerPair
        {
            public IPCB_LayerObject Top;
            public IPCB_LayerObject Bottom;
            public string Name;
        }

        /// <summary>
        /// Mechanical pairs come first, in pair index order, followed by Paste, Overlay and Solder.
        /// Each pair is yielded only when both its layers are among the board's layer objects.
        /// </summary>
        public static IEnumerable<LayerPair> EnumerateComponentLayerPairs(this IPCB_Board board)
        {
            // The layer list is fetched once and searched by id for every pair below.
            var allLayers = board.GetLayerObjects(true, true, false, false);
            var mechanicalLayerPairs = board.GetState_MechanicalPairs();
            // A board without mechanical pairs skips straight to the fixed pairs.
            if (mechanicalLayerPairs != null)
            {
                for (int i = 0; i < mechanicalLayerPairs.Count(); i++)
                {
                    var layerPair = mechanicalLayerPairs.GetState_LayerPair(i);
                    var mechanicalLayerKind = mechanicalLayerPairs.GetState_LayerPairKind(i);

                    // Find layer objects based on V7 ids
                    var topLayerObj = allLayers.FirstOrDefault(t => t.V7_LayerID().ID == layerPair.Layer1.ID);
                    // Layer1 is treated as the top and Layer2 as the bottom of the pair.
                    var bottomLayerObj = allLayers.FirstOrDefault(t => t.V7_LayerID().ID == layerPair.Layer2.ID);

                    if (topLayerObj != null && bottomLayerObj != null)
                    {
                        yield return new LayerPair
                        {
                            Top = topLayerObj,
                            Bottom = bottomLayerObj,
                            Name = GetMechanicalPairNameByKind(mechanicalLayerKind)
                        };
                    }
                }
            }

            // The fixed pairs are located by V6 layer id rather than by V7 id.
            var topPasteLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_TopPaste);
            var botPasteLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_BottomPaste);
            if (topPasteLayer != null && botPasteLayer != null)
            {
                yield return new LayerPair
                {
                    Top = topPasteLayer,
                    Bottom = botPasteLayer,
                    Name = "Paste"
                };
            }

            var topOverlayLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_TopOverlay);
            var botOverlayLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_BottomOverlay);
            if (topOverlayLayer != null && botOverlayLayer != null)
            {
                yield return new LayerPair
                {
                    Top = topOverlayLayer,
                    Bottom = botOverlayLayer,
                    Name = "Overlay"
                };
            }

            var topSoldLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_TopSolder);
            var botSoldLayer = allLayers.FirstOrDefault(t => t.V6_LayerID() == TV6_Layer.eV6_BottomSolder);
            if (topSoldLayer != null && botSoldLayer != null)
            {
                yield return new LayerPair
                {
                    Top = topSoldLayer,
                    Bottom = botSoldLayer,
                    Name = "Solder"
                };
            }
        }

        /// <summary>
        /// Return the given name for the mechanical layer pair based on kind
        /// </summary>
        /// <param name="mechanicalLayerKind"></param>
        /// <returns></returns>
        private static string GetMechanicalPairNameByKind(TMechanicalLayerPairKind mechanicalLayerKind)
        {
            // Maps each known kind to its display name. Any other value throws
            // ArgumentOutOfRangeException.
            return mechanicalLayerKind switch
            {
                TMechanicalLayerPairKind.mlpUndefined => "Undefined",
                TMechanicalLayerPairKind.mlpAssembly => "Assembly",
                TMechanicalLayerPairKind.mlpCoating => "Coating",
                TMechanicalLayerPairKind.mlpComponentCenter => "Component Center",
                TMechanicalLayerPairKind.mlpComponentOutline => "Component Outline",
                TMechanicalLayerPairKind.mlpCourtyard => "Courtyard",
                TMechanicalLayerPairKind.mlpDesignator => "Designator",
                TMechanicalLayerPairKind.mlpDimensions => "Dimensions",
                TMechanicalLayerPairKind.mlpGluePoints => "Glue Points",
                TMechanicalLayerPairKind.mlpGoldPlating => "Gold Plating",
                TMechanicalLayerPairKind.mlpValue => "Value",
                TMechanicalLayerPairKind.mlp3DBody => "3D Body",
                _ => throw new ArgumentOutOfRangeException(nameof(mechanicalLayerKind), mechanicalLayerKind, null)
            };
        }

        /// <summary>
        /// Get layer kind flags
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="layerPairs"></param>
        /// <returns></returns>
        public static LayerKind GetLayerKindAttribute(TV7_Layer layer, LayerPair[] layerPairs)
        {
            // The primary category is exclusive: the first test that matches wins. Side, pair and
            // mask flags are then OR-ed on top.
            var result = LayerKind.None;
            var layerV7 = new PCB.V7_Layer(layer);

            // A layer that is none of signal, plane, mechanical or dielectric, and is still
            // editable, gets Other.
            if (layerV7.IsSignalLayer()) result |= LayerKind.Signal;
            else if (layerV7.IsInternalPlaneLayer()) result |= LayerKind.Plane;
            else if (layerV7.IsMechanicalLayer()) result |= LayerKind.Mechanical;
            else if (layerV7.InDielectricLayers()) result |= LayerKind.Dielectric;
            else if (!layerV7.IsEditable()) result |= LayerKind.System;
            else result = LayerKind.Other;

            if (layerV7.IsTopLayer()) result |= LayerKind.Top;
            else if (layerV7.IsBottomLayer()) result |= LayerKind.Bottom;

            // Membership is tested by V7 id. A layer that is the top of any pair gains LayerPair
            // and Top, so a mechanical layer used as Layer1 ends up Mechanical | LayerPair | Top.
            if (layerPairs.Select(t => t.Top.V7_LayerID().ID).Any(t => t == layerV7.ID))
                result |= LayerKind.LayerPair | LayerKind.Top;

            // A layer that is top in one pair and bottom in another receives both Top and Bottom.
            if (layerPairs.Select(t => t.Bottom.V7_LayerID().ID).Any(t => t == layerV7.ID))
                result |= LayerKind.LayerPair | LayerKind.Bottom;

            // These three flags are independent of the category chain and can be added to any
            // result.
            if (layerV7.IsSolderMaskLayer()) result |= LayerKind.Solder;
            if (layerV7.IsOverlayLayer()) result |= LayerKind.Overlay;
            if (layerV7.IsPasteMaskLayer()) result |= LayerKind.Paste;

            return result;
        }

        /// <summary>
        /// Get IPCB_Primitive enumeration from <see cref="ICMP_InterfaceList"/>
        /// </summary>
        /// <param name="objectList"></param>
        /// <returns></returns>
        public static IEnumerable<IPCB_Primitive> AsEnumerable(this ICMP_InterfaceList objectList)
        {
            // The count is read once before the loop.
            var objectCount = objectList.GetCount();
            for (var i = 0; i < objectCount; i++)
            {
                // Entries that are not IPCB_Primitive are skipped silently, so the output can be
                // shorter than the list.
                if (objectList.Get(i) is IPCB_Primitive prim)
                {
                    yield return prim;
                }
            }
        }

        /// <summary>
        /// Get geometry json string from <see cref="IPCB_BoardOutline"/>
        /// </summary>
        /// <param name="pcbBoardOutline"></param>
        /// <returns></returns>
        public static string GetGeometryJsonString(this IPCB_BoardOutline pcbBoardOutline)
        {
            // Each overload creates a fresh serializer and geometry converter per call, passing
            // null to the converter factory. The overloads differ only in which converter method
            // they call.
            var pcbObjectsSerializer = Melnotro.Implementation.PcbObjectModel.Factory.CreatePCBObjectsSerializer();
            var pcbObject = Melnotro.Implementation.PcbObjectModel.Factory.CreateGeometryConverter(null).GetPCBBoardOutlineGeometry(pcbBoardOutline);
            return pcbObjectsSerializer.Serialize(pcbObject);
        }

        /// <summary>
        /// Get geometry json string from <see cref="IPCB_Polygon"/>
        /// </summary>
        /// <param name="pcbPolygon"></param>
        /// <returns></returns>
        public static string GetGeometryJsonString(this IPCB_Polygon pcbPolygon)
        {
            // Polygon variant of the same serializer and converter pattern.
            var pcbObjectsSerializer = Melnotro.Implementation.PcbObjectModel.Factory.CreatePCBObjectsSerializer();
            var pcbObject = Melnotro.Implementation.PcbObjectModel.Factory.CreateGeometryConverter(null).GetPCBPolygonGeometry(pcbPolygon);
            return pcbObjectsSerializer.Serialize(pcbObject);
        }

        /// <summary>
        /// Get geometry json string from <see cref="IPCB_Region"/>
        /// </summary>
        /// <param name="pcbRegion"></param>
        /// <returns></returns>
        public static string GetGeometryJsonString(this IPCB_Region pcbRegion)
        {
            // Region variant of the same pattern.
            var pcbObjectsSerializer = Melnotro.Implementation.PcbObjectModel.Factory.CreatePCBObjectsSerializer();
            var pcbObject = Melnotro.Implementation.PcbObjectModel.Factory.CreateGeometryConverter(null).GetPCBRegionGeometry(pcbRegion);
            return pcbObjectsSerializer.Serialize(pcbObject);
        }

        /// <summary>
        /// Get geometry json string from <see cref="IPCB_GeometricPolygon"/>
        /// </summary>
        /// <param name="pcbGeometricPolygon"></param>
        /// <returns></returns>
        public static string GetGeometryJsonString(this IPCB_GeometricPolygon pcbGeometricPolygon)
        {
            // Geometric polygon variant of the same pattern.
            var pcbObjectsSerializer = Melnotro.Implementation.PcbObjectModel.Factory.CreatePCBObjectsSerializer();
            var pcbObject = Melnotro.Implementation.PcbObjectModel.Factory.CreateGeometryConverter(null).GetPCBGeometricPolygonGeometry(pcbGeometricPolygon);
            return pcbObjectsSerializer.Serialize(pcbObject);
        }

        /// <summary>
        /// Serializes an arc's geometry through the same serializer and converter pattern as the
        /// outline and polygon overloads.
        /// </summary>
        public static string GetGeometryJsonString(this IPCB_Arc pcbArc)
        {
            var pcbObjectsSerializer = Melnotro.Implementation.PcbObjectModel.Factory.CreatePCBObjectsSerializer();
            var pcbObject = Melnotro.Implementation.PcbObjectModel.Factory.CreateGeometryConverter(null).GetPCBArcGeometry(pcbArc);
            return pcbObjectsSerializer.Serialize(pcbObject);
        }

        /// <summary>
        /// Serialize <see cref="IPCB_WireLoop"/> into json string
        /// </summary>
        /// <param name="wireLoop"></param>
        /// <returns></returns>
        public static string GetWireLoopJsonString(this IPCB_WireLoop wireLoop)
        {
            // Wraps the loop in PcbWireLoop and serializes that with Json.NET's default settings,
            // not with the PCB objects serializer.
            return JsonConvert.SerializeObject(new PcbWireLoop(wireLoop));
        }

        /// <summary>
        /// Returns true if Phase Matching rule available in PCB rules
        /// </summary>
        /// <returns></returns>
        public static bool IsPCBRulesDiffpairPhaseMatchingAvailable()
        {
            // Reads the boolean feature switch under this key from the shared client's internal
            // options each time it is called.
            return GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean(
                "PCB.Rules.DiffpairPhaseMatching",
                false
            );
        }

        /// <summary>
        /// Returns true if Z-Axis Clearance rule available in PCB rules
        /// </summary>
        /// <returns></returns>
        public static bool IsPCBRulesZAxisClearanceAvailable()
        {
            // Same lookup as the phase matching check, for the Z-axis clearance key.
            return GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean(
                "PCB.Rules.ZAxisClearanceRule",
                false
            );
        }

        /// <summary>
        /// Returns true if Return Path Via Detection rule available in PCB rules
        /// </summary>
        /// <returns></returns>
        public static bool IsPCBRulesReturnPathViaDetectionAvailable()
        {
            // Same lookup, for the return path via detection key.
            return GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean(
                "PCB.Rules.ReturnPathViaDetection",
                false
            );
        }
    
        /// <summary>The narrowest track or arc of the net, 0 when it has none.</summary>
        public static int GetMinTrackArcWidth(IPCB_Net net)
        {
            // The list is materialized and checked first because Min on an empty int sequence
            // throws. For example, widths 10, 8 and 12 give 8.
            var widths = GetTrackArcWidths(net).ToList();
            return widths.Count > 0 ? widths.Min() : 0;
        }

        /// <summary>The widest track or arc of the net, 0 when it has none.</summary>
        public static int GetMaxTrackArcWidth(IPCB_Net net)
        {
            // Same guard as the minimum. The example widths give 12, and calling both methods
            // walks the net twice.
            var widths = GetTrackArcWidths(net).ToList();
            return widths.Count > 0 ? widths.Max() : 0;
        }

        private static IEnumerable<int> GetTrackArcWidths(IPCB_Net net)
        {
            // Asks EdpHelper for the net's track and arc objects, passing null as the second
            // argument.
            foreach (var prim in EdpHelper.GetGroupObjects(net, null, TObjectId.eTrackObject, TObjectId.eArcObject))
            {
                // The width property differs by type: Width for tracks, LineWidth for arcs.
                // Objects of any other type yield nothing.
                if (prim is IPCB_Track track)
                    yield return track.GetState_Width();
                else if (prim is IPCB_Arc arc)
                    yield return arc.GetState_LineWidth();
            }
        }
    }
}
