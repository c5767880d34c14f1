/*
 * Builds a HelixToolkit 3D view of one sub-stack. Layers of the stackup's default stack that are
 * enabled in this sub-stack become boxes stacked toward negative Z, via spans become half tubes on
 * conductor slots, and optional captions are added. Rebuild runs everything in a fixed order:
 * AddLayers sizes and places the boxes and CompactLayers packs them around a fixed core, then
 * AddViaSpans builds vias from those boxes and registers them with the layers they cross. The
 * layer models are rebuilt after that and captions follow. Only then is modelList sorted by
 * opacity and copied into Children.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using HelixToolkit.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;


namespace Melnotro.LayerStackManager.Visualization
{
    public class SubStackModel
        : BaseVisualModel
    {
        public IStackup Stackup => stackupDocument.Stackup;

        public ILayerStack SubStack { get; }

        /// <summary>
        /// Set by AddLayers, where Length and Width both come out as DesiredLength times
        /// LengthToHeightRatio, for example 100 with the default ratio of 1.
        /// </summary>
        public double Length { get; private set; }

        public double Width { get; private set; }

        /// <summary>
        /// Set by AddLayers to the absolute Z reached after the last layer, counting disabled
        /// layers and the spacing after the last one; CompactLayers does not update it.
        /// </summary>
        public double Height { get; private set; }

        public double LengthToHeightRatio { get; set; }

        /// <summary>
        /// When true, a layer that has a Thickness property is sized from its real thickness in
        /// millimetres before scaling; see GetLayerHeight.
        /// </summary>
        public bool UseRealLayerHeight { get; set; }

        public bool AddSpaceBetweenLayers { get; set; }

        public bool CreateStraightConductors { get; set; }

        public bool ShowSubStackName { get; set; }

        public bool ShowLayerNames { get; set; }

        /// <summary>
        /// These views filter modelList rather than Children, so they include captions hidden by
        /// MakeLayerCaptionsVisible and cover only what the last Rebuild built. Their order follows
        /// modelList, which is stack order until the opacity sort at the end of Rebuild.
        /// </summary>
        public IEnumerable<LayerModel> LayerModels
        {
            get
            {
                foreach (ModelVisual3D model in modelList)
                {
                    if (model is LayerModel)
                        yield return ((LayerModel)model);
                }
            }
        }

        public IEnumerable<ViaModel> ViaModels
        {
            get
            {
                foreach (ModelVisual3D model in modelList)
                {
                    if (model is ViaModel)
                        yield return ((ViaModel)model);
                }
            }
        }

        public IEnumerable<DrillModel> DrillModels
        {
            get
            {
                foreach (ModelVisual3D model in modelList)
                {
                    if (model is DrillModel)
                        yield return ((DrillModel)model);
                }
            }
        }

        public IEnumerable<ModelVisual3D> TextCaptions
        {
            get
            {
                foreach (ModelVisual3D model in modelList)
                {
                    if (model is LayerCaption || model is SubStackCaption)
                        yield return model;
                }
            }
        }

        /// <summary>
        /// Electric layers of the default stack, computed on first use and kept afterwards.
        /// AddViaSpan maps via span ends to positions in this list, so the positions do not depend
        /// on which layers this sub-stack enables.
        /// </summary>
        private IList<ILayer> ConductiveLayers
        {
            get
            {
                if (conductiveLayers == null)
                    conductiveLayers = Stackup.DefaultStack.Layers.Where(x => x.IsElectric()).ToList();
                return conductiveLayers;
            }
        }

        private readonly IStackupDocument stackupDocument;
        private IList<ILayer> conductiveLayers;
        /// <summary>
        /// Every model built by Rebuild, in creation order: layers from top to bottom, then vias,
        /// then captions. The list is reordered by opacity at the end of Rebuild.
        /// </summary>
        private readonly List<ModelVisual3D> modelList = new List<ModelVisual3D>();

        /// <summary>
        /// Target size in scene units that the stack is scaled to. SmallNumber serves as the base
        /// layer height for measuring, as the surface finish height factor and as a small clearance
        /// in via and drill heights.
        /// </summary>
        private const double DesiredLength = 100.0;
        private const double SmallNumber = 0.1;

        /// <summary>
        /// Only sets defaults; nothing is built until Rebuild is called, so Length, Width and
        /// Height stay zero until then.
        /// </summary>
        public SubStackModel(IStackupDocument stackupDocument, ILayerStack subStack)
        {
            this.stackupDocument = stackupDocument;
            SubStack = subStack;
            LengthToHeightRatio = 1.0;
            AddSpaceBetweenLayers = false;
            UseRealLayerHeight = false;
            Width = Length = Height = 0;
        }

        /// <summary>
        /// Affects only LayerCaption models created by the last Rebuild with ShowLayerNames on.
        /// Hiding removes them from Children but keeps them in modelList, so they can be shown
        /// again without a rebuild.
        /// </summary>
        public void MakeLayerCaptionsVisible(bool visible)
        {
            foreach (ModelVisual3D model in TextCaptions)
            {
                if (model is LayerCaption)
                {
                    if (visible && !Children.Contains(model))
                        Children.Add(model);
                    else if (!visible)
                        Children.Remove(model);
                }
            }
        }

        /// <summary>
        /// Refreshes every layer caption built by the last Rebuild, including captions currently
        /// hidden.
        /// </summary>
        public void UpdateLayerCaptionsText()
        {
            foreach (ModelVisual3D model in TextCaptions)
            {
                if (model is LayerCaption)
                {
                    (model as LayerCaption).UpdateText();
                }
            }
        }

        /// <summary>
        /// Sums the unscaled heights of all default-stack layers, disabled ones included. With a
        /// default of 0.1 and no real heights, two electric layers and one plain layer give 0.025 +
        /// 0.025 + 0.1 = 0.15.
        /// </summary>
        private double GetTotalLayerStackHeight(double defautLayerHeight)
        {
            double height = 0;
            foreach (ILayer layer in Stackup.DefaultStack.Layers)
            {
                height += GetLayerHeight(layer, defautLayerHeight);
            }
            return height;
        }

        /// <summary>
        /// Spreads at least six conductor slots over Length, each three widths long. For Length 100
        /// and four via spans: count 6, width 100/18 ≈ 5.56, gap ≈ 16.67, start ≈ 8.33, so
        /// positions start + gap * i run from 1.5 widths to Length minus 1.5 widths. Reads Length,
        /// so call it only after AddLayers has set it.
        /// </summary>
        private void CalculateConductorParams(out int conductorCount, out double conductorWidth, out double conductorGap, out double conductorStartPos)
        {
            conductorCount = Math.Max(SubStack.ViaSpans.Count, 6);
            conductorWidth = Length / (conductorCount * 3);
            conductorGap = conductorWidth * 3;
            conductorStartPos = conductorWidth * 1.5;
        }

        public override void Rebuild()
        {
            // Both collections are cleared so repeated calls do not duplicate models. The scene
            // stays empty when there is no sub-stack or the default stack has no layers.
            Children.Clear();
            modelList.Clear();

            if (SubStack == null || Stackup.DefaultStack.Layers.Count == 0)
                return;

            // Order matters here. Vias are sized and placed from the compacted layer boxes, and
            // layer models are rebuilt only after vias have been registered with them.
            AddLayers();
            AddViaSpans();

            foreach (LayerModel layerModel in LayerModels)
            {
                layerModel.Rebuild();
            }

            if (ShowSubStackName)
                AddSubStackCaption();

            if (ShowLayerNames)
                AddLayerCaptions();

            // painter's algorithm
            modelList.Sort((ModelVisual3D m1, ModelVisual3D m2) =>
            {
                Material m1Material = null;
                Material m2Material = null;
                if (m1 is BaseVisualModel)
                    m1Material = (m1 as BaseVisualModel).FrontMaterial;
                if (m2 is BaseVisualModel)
                    m2Material = (m2 as BaseVisualModel).FrontMaterial;
                // Compares m2 against m1, so the list ends in descending opacity value. A model
                // that is not a BaseVisualModel is measured with a null material.
                int m1Opacity = MaterialFactory.GetMaterialOpacity(m1Material);
                return MaterialFactory.GetMaterialOpacity(m2Material).CompareTo(m1Opacity);
            });

            // Children receive the models in sorted order; layer captions added here can later be
            // removed and re-added by MakeLayerCaptionsVisible.
            foreach (ModelVisual3D model in modelList)
            {
                Children.Add(model);
            }
        }

        private void AddLayers()
        {
            // Scaling is measured with base height 0.1, but the boxes are drawn with the average
            // of that measured height as their default. When every layer has a real thickness, the
            // scaled boxes add up to DesiredLength, plus any spacing.
            double totalLayerStackHeight = GetTotalLayerStackHeight(SmallNumber);
            double lengthMultiplier = DesiredLength / totalLayerStackHeight;
            // Average unscaled layer height. It is the default height for drawing and the basis of
            // the optional spacing of half a layer.
            double layerHeight = totalLayerStackHeight / Stackup.DefaultStack.Layers.Count;
            double spaceBetweenLayers = AddSpaceBetweenLayers ? layerHeight * 0.5 * lengthMultiplier : 0.0;
            // Because lengthMultiplier is DesiredLength over the same total, this equals
            // DesiredLength times LengthToHeightRatio.
            Length = totalLayerStackHeight * LengthToHeightRatio * lengthMultiplier;
            Width = Length;

            CalculateConductorParams(
                out int conductorCount,
                out double conductorWidth,
                out double conductorGap,
                out double conductorStartPos);

            bool hasElectricPlane = false;
            double offsetZ = 0;

            // Each box is centred half its height below offsetZ, so its top face sits at offsetZ
            // and the stack grows toward negative Z from zero. offsetZ also advances for disabled
            // layers, leaving gaps that CompactLayers closes.
            foreach (ILayer layer in Stackup.DefaultStack.Layers)
            {
                // Becomes true at the first electric layer of any kind. An overlay seen before
                // that layer is textured on its top side, and one seen after it is textured on its
                // bottom side.
                hasElectricPlane = hasElectricPlane || layer.IsElectric();
                double layerHeightSized = GetLayerHeight(layer, layerHeight) * lengthMultiplier;
                // Enabled state is read from the layer as seen in this sub-stack. A disabled layer
                // gets no model at all, so later lookups by its id return null.
                ILayer layerData = Stackup.GetLayer(new LayerId(layer.Id, SubStack.Id));
                if (layerData.IsEnabled)
                {
                    LayerModel layerModel;

                    if (layer.IsElectricSignals())
                    {
                        layerModel = new SignalLayerModel(layer)
                        {
                            DesirableConductorCount = conductorCount
                           ,ConductorWidth = conductorWidth
                           ,ConductorGap = conductorGap
                           ,ConductorStartPos = conductorStartPos
                           ,StraightConductorLines = CreateStraightConductors
                        };
                    }
                    else if (layer.IsSurfaceFinish())
                    {
                        layerModel = new SurfaceFinishLayerModel(layer);
                    }
                    else if (layer.IsElectricPlane())
                    {
                        layerModel = new PlaneLayerModel(layer);
                    }
                    else if (layer.IsOverlay())
                    {
                        layerModel = new SilkscreenLayerModel(layer)
                        {
                            Texture = true,
                            TexturedSide = hasElectricPlane ? SilkscreenLayerModel.TextureOrientation.Bottom : SilkscreenLayerModel.TextureOrientation.Top
                        };
                    }
                    else
                    {
                        layerModel = new LayerModel(layer);
                    }

                    layerModel.Outline = layer.IsIsolation();
                    layerModel.Hatch = false;
                    layerModel.Height = layerHeightSized;
                    layerModel.Width = Width;
                    layerModel.Length = Length;
                    layerModel.FrontMaterial = MaterialFactory.GetLayerMaterial(layer);
                    layerModel.Transform = Utils.GetTransform(new Vector3D(0, 0, offsetZ - layerHeightSized * 0.5));
                    modelList.Add(layerModel);
                }
                offsetZ -= layerHeightSized + spaceBetweenLayers;
            }

            Height = Math.Abs(offsetZ);

            // Runs once all layer models are in modelList, because it repositions them through
            // LayerModels.
            CompactLayers(CalculateCoreOffsets(), spaceBetweenLayers);
        }

        /// <summary>
        /// Repeats the AddLayers layout but reads enabled state from the default stack. Starting
        /// from the first enabled isolation core, which keeps its gapped position, it repacks the
        /// enabled layers above and below without gaps. Only isolation cores are stored, keyed by
        /// layer; the dictionary is empty when there is no enabled core.
        /// </summary>
        private Dictionary<ILayer, double> CalculateCoreOffsets()
        {
            var offsetZ = new List<ILayer>();
            var layerOffsets = new List<double>();
            var layerHeights = new List<double>();

            double totalLayerStackHeight = GetTotalLayerStackHeight(SmallNumber);
            double lengthMultiplier = DesiredLength / totalLayerStackHeight;
            double layerHeight = totalLayerStackHeight / Stackup.DefaultStack.Layers.Count;
            double spaceBetweenLayers = AddSpaceBetweenLayers ? layerHeight * 0.5 * lengthMultiplier : 0.0;

            double currOffsetZ = 0;
            int coreIndex = -1;
            foreach (ILayer layer in Stackup.DefaultStack.Layers)
            {
                double layerHeightSized = GetLayerHeight(layer, layerHeight) * lengthMultiplier;
                ILayer layerData = Stackup.GetLayer(new LayerId(layer.Id, Stackup.DefaultStack.Id));
                if (layerData.IsEnabled)
                {
                    offsetZ.Add(layer);
                    layerHeights.Add(layerHeightSized);
                    layerOffsets.Add(currOffsetZ - layerHeightSized * 0.5);
                    if (layerData.IsIsolationCore() && coreIndex == -1)
                        coreIndex = layerOffsets.Count - 1;
                }
                currOffsetZ -= layerHeightSized + spaceBetweenLayers;
            }

            // calculate required offsets for layer stack offsets
            var result = new Dictionary<ILayer, double>();

            if (coreIndex != -1)
            {
                result.Add(offsetZ[coreIndex], layerOffsets[coreIndex]);

                // offset toplayers
                for (int i = coreIndex - 1; i >= 0; i--)
                {
                    var offset = layerOffsets[i + 1];
                    var upperLayerHeight = layerHeights[i + 1];
                    var lowerLayerHeight = layerHeights[i];
                    // Adjacent centres are half of each height apart plus spacing; heights 2 and 4
                    // with no spacing put the upper centre 3 above the lower one.
                    var offsetZValue = (upperLayerHeight + lowerLayerHeight) * 0.5 + spaceBetweenLayers;

                    if (offsetZ[i].IsIsolationCore())
                        result.Add(offsetZ[i], offset + offsetZValue);

                    // Stores the repacked offset so the next layer is measured from it rather than
                    // from its gapped position.
                    layerOffsets[i] = offset + offsetZValue;
                }

                // offset bottomlayers
                for (int i = coreIndex + 1; i < layerOffsets.Count; i++)
                {
                    var offset = layerOffsets[i - 1];
                    var upperLayerHeight = layerHeights[i - 1];
                    var lowerLayerHeight = layerHeights[i];
                    var offsetZValue = (upperLayerHeight + lowerLayerHeight) * 0.5 + spaceBetweenLayers;

                    if (offsetZ[i].IsIsolationCore())
                        result.Add(offsetZ[i], offset - offsetZValue);

                    layerOffsets[i] = offset - offsetZValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Pins the core chosen by GetCoreLayerIndex at its offset from coreOffsets when one
        /// exists; otherwise the core stays where AddLayers put it. It then walks outward, placing
        /// each model directly against its already placed neighbour. This removes the gaps left by
        /// disabled layers while the core stays fixed.
        /// </summary>
        private void CompactLayers(Dictionary<ILayer, double> coreOffsets, double spaceBetweenLayers)
        {
            // update all layer models z-offset according to Core position ( Want the core to remain fixed)
            var models = LayerModels.ToList();
            int coreIndex = GetCoreLayerIndex(models);

            if (coreOffsets.TryGetValue(models[coreIndex].Layer, out double coreOffset))
                models[coreIndex].Transform = Utils.GetTransform(new Vector3D(0, 0, coreOffset));

            // process top layers
            for (int i = coreIndex - 1; i >= 0; i--)
            {
                var lowerLayerModel = models[i + 1];
                var layerModel = models[i];
                var lowerLayerOffset = lowerLayerModel.Transform.Value.OffsetZ;
                var layerOffset = layerModel.Transform.Value.OffsetZ;
                var coreYOfset = (lowerLayerModel.Height + layerModel.Height) * 0.5 + spaceBetweenLayers;

                // The transform is rewritten only when the current position differs from the
                // packed one by more than float.Epsilon.
                if (Math.Abs(layerOffset - lowerLayerOffset - coreYOfset) > float.Epsilon)
                    layerModel.Transform = Utils.GetTransform(new Vector3D(0, 0, lowerLayerOffset + coreYOfset));
            }

            // process bottom layers
            for (int i = coreIndex + 1; i < models.Count; i++)
            {
                var topLayerModel = models[i - 1];
                var layerModel = models[i];
                var topLayerOffset = topLayerModel.Transform.Value.OffsetZ;
                var layerOffset = layerModel.Transform.Value.OffsetZ;
                var coreYOfset = (topLayerModel.Height + layerModel.Height) * 0.5 + spaceBetweenLayers;

                if (Math.Abs(topLayerOffset - layerOffset - coreYOfset) > float.Epsilon)
                    layerModel.Transform = Utils.GetTransform(new Vector3D(0, 0, topLayerOffset - coreYOfset));
            }
        }

        /// <summary>
        /// Prefers the first enabled isolation core. Otherwise it picks the isolation layer whose
        /// index is nearest the middle index, and the earlier one wins a tie. With 7 models, middle
        /// 3, and isolation at indices 1 and 4, index 1 replaces the starting 0, then 4 wins at
        /// distance 1. Returns 0 when there is no isolation layer.
        /// </summary>
        private int GetCoreLayerIndex(List<LayerModel> layerModelList)
        {
            for (int i = 0; i < layerModelList.Count; i++)
            {
                if (layerModelList[i].Layer.IsIsolationCore() && layerModelList[i].Layer.IsEnabled)
                    return i;
            }

            // if no enabled core found => search for closest isolation to the middle layer
            var middle = layerModelList.Count / 2;
            var result = 0;
            for (int i = 0; i < layerModelList.Count; i++)
            {
                if (layerModelList[i].Layer.IsIsolation())
                {
                    if (Math.Abs(i - middle) < Math.Abs(result - middle))
                        result = i;
                }
            }
            return result;
        }

        private void AddViaSpans()
        {
            // A symmetric span with more than three conductive layers gets a mirrored copy at the
            // same slot index. The copy sits at the same Y, across the stack from the original.
            for (int i = 0; i < SubStack.ViaSpans.Count; i++)
            {
                var viaSpan = SubStack.ViaSpans[i];
                var viaModel = AddViaSpan(viaSpan, i);
                if (viaModel != null && viaSpan.IsSymmetric)
                    if (ConductiveLayers.Count > 3)
                        AddViaSpan(viaSpan, i, true);
            }

            // Runs after every via exists, so mirrored copies are registered too.
            foreach (var via in ViaModels)
                AddViaToLayerModels(via);
        }

        /// <summary>
        /// Adds a visualization of a via span to the stackup model. If mirrored is true, the order of conductive layers will
        /// be reversed. This is used for symmetric vias which will otherwise appear to stop at half of the board.
        ///
        /// returns the created ViaModel or null if failed.
        /// </summary>
        private ViaModel AddViaSpan(IViaSpan viaSpan, int viaIndex, bool mirrored = false)
        {
            // orient vias in the center of conductors in a manner as
            // via spans were in the stackup properties dialog

            CalculateConductorParams(
                conductorCount: out int conductorCount,
                conductorWidth: out double conductorWidth,
                conductorGap: out double conductorGap,
                conductorStartPos: out double conductorStartPos);

            // With conductor width 5.56 this gives innerViaRadius 2.78, outerViaRadius about 1.95,
            // cap radius 5.56 and epsilon about 0.19. The first value becomes each Outer radius
            // and the second each Inner radius below.
            var innerViaRadius = conductorWidth * 0.5;
            var outerViaRadius = innerViaRadius * 0.7;
            var capRadius = innerViaRadius * 2.0;
            var epsilon = outerViaRadius * SmallNumber;

            var startLayer = ConductiveLayers.FirstOrDefault(l => l.Id == viaSpan.StartLayerId);
            var endLayer = ConductiveLayers.FirstOrDefault(l => l.Id == viaSpan.StopLayerId);
            // Null when either end is not an electric layer of the default stack.
            if (startLayer == null || endLayer == null)
                return null;

            int startIndex = ConductiveLayers.IndexOf(startLayer);
            int endIndex = ConductiveLayers.IndexOf(endLayer);
            
            // Mirroring maps index i to Count - 1 - i; with six conductive layers, a span from 0
            // to 2 becomes 5 to 3.
            if (mirrored)
            {
                // reverse conductive layers list 
                startIndex = ConductiveLayers.Count - 1 - startIndex;
                endIndex = ConductiveLayers.Count - 1 - endIndex;
                startLayer = ConductiveLayers[startIndex];
                endLayer = ConductiveLayers[endIndex];
            }

            LayerModel startLayerModel = GetLayerModelByLayerId(startLayer.Id);
            LayerModel endLayerModel = GetLayerModelByLayerId(endLayer.Id);
            // Null when an end layer is disabled in this sub-stack and so has no model.
            if (startLayerModel == null || endLayerModel == null)
                return null;

            // After the swap, startLayerModel is the upper box, since Z decreases downward.
            // startIndex and endIndex keep the conductive order and are not swapped.
            if (startLayerModel.Center.Z < endLayerModel.Center.Z)
                Utils.Swap(ref startLayerModel, ref endLayerModel);
           
            var viaModel = new ViaModel(stackupDocument, viaSpan, startLayerModel, endLayerModel);

            // local function
            void SetBuriedInnerViaRadius()
            {
                var buriedViaRadius = innerViaRadius * 0.5;
                var negBuriedViaRadius = buriedViaRadius - (innerViaRadius - outerViaRadius);
                if (endIndex > startIndex)
                {
                    viaModel.InnerTopRadius = outerViaRadius;
                    viaModel.OuterTopRadius = innerViaRadius;
                    viaModel.InnerBottomRadius = negBuriedViaRadius;
                    viaModel.OuterBottomRadius = buriedViaRadius;
                }
                else
                {
                    viaModel.InnerTopRadius = negBuriedViaRadius;
                    viaModel.OuterTopRadius = buriedViaRadius;
                    viaModel.InnerBottomRadius = outerViaRadius;
                    viaModel.OuterBottomRadius = innerViaRadius;
                }
            }
            
            if (viaSpan.Type == ViaSpanType.BuriedVia || viaSpan.Type == ViaSpanType.Embedded)
            {
                SetBuriedInnerViaRadius();
            } else
            {
                viaModel.InnerTopRadius = outerViaRadius;
                viaModel.OuterTopRadius = innerViaRadius;
                viaModel.InnerBottomRadius = outerViaRadius;
                viaModel.OuterBottomRadius = innerViaRadius;
            }
            viaModel.CapRadius = capRadius;

            var startLayerZ = startLayerModel.Center.Z;
            var endLayerZ = endLayerModel.Center.Z;

            // The tube spans the gap between the facing surfaces of the two boxes, less
            // SmallNumber. Each cap is its layer's height plus SmallNumber, so the caps reach a
            // little past the layer faces.
            viaModel.Height = Math.Abs(endLayerZ - startLayerZ) - startLayerModel.Height * 0.5 - endLayerModel.Height * 0.5 - SmallNumber;
            viaModel.TopCapHeight = startLayerModel.Height + SmallNumber;
            viaModel.BottomCapHeight = endLayerModel.Height + SmallNumber;

            viaModel.HasTopCap = true;
            viaModel.HasBottomCap = true;
            viaModel.FrontMaterial = MaterialFactory.GetMaterial("Via");

            // optimized via geometry
            viaModel.StepCount = 50;
            viaModel.StartAngle = 0.0;
            viaModel.StopAngle = 180.0; // half tube

            viaModel.Rebuild();

            // apply transform
            var transAfterRotation = epsilon;
            // X puts the via at half the Width, pushed out by epsilon. Y puts it on the slot for
            // the span's index, using the same start and gap given to SignalLayerModel. Z is
            // midway between the two end layers.
            var offsetX = Width * 0.5 + transAfterRotation;
            var offsetY = -Length * 0.5 + conductorStartPos + conductorGap * viaIndex;
            var offsetZ = (startLayerZ + endLayerZ) * 0.5;
            viaModel.Transform = Utils.GetTransform(new Vector3D(offsetX, offsetY, offsetZ), new Vector3D(1, 1, 1), 0, 0, 90);

            modelList.Add(viaModel);

            return viaModel;
        }

        /// <summary>
        /// Builds a drill from the outermost copper on one side to the via's end layer on that
        /// side: top copper to startLayerModel for top, bottom copper to stopLayerModel for bottom.
        /// Nothing is added when either model is missing or when both share the same centre Z.
        /// </summary>
        private void AddBackdrill(ViaModel viaModel, LayerModel startLayerModel, LayerModel stopLayerModel, bool isTop)
        {
            LayerModel backdrillLayerModel;
            LayerModel opposingLayerModel;
            if (isTop)
            {
                backdrillLayerModel = GetTopCopperLayerModel();
                opposingLayerModel = startLayerModel;
            } else
            {
                backdrillLayerModel = GetBottomCopperLayerModel();
                opposingLayerModel = stopLayerModel;
            }

            if (backdrillLayerModel != null && opposingLayerModel != null)
            {
                if (backdrillLayerModel.Center.Z != opposingLayerModel.Center.Z) // Is there a gap between via and layer for backdrill? 
                {
                    var drillModel = new DrillModel(viaModel.Via, opposingLayerModel, backdrillLayerModel);
                    drillModel.SimpleGeometry = false;
                    drillModel.FrontMaterial = MaterialFactory.GetMaterial("Drill");
                    drillModel.Radius = Math.Max(viaModel.OuterTopRadius, viaModel.OuterBottomRadius);
                    drillModel.StepCount = 50;

                    // Cylinder height 
                    var lowerZ = backdrillLayerModel.Center.Z;
                    var upperZ = opposingLayerModel.Center.Z;
                    // For top, the span runs from just above the copper layer's top face down to
                    // the end layer's top face; for bottom, the same mirrored below. The swap
                    // keeps lowerZ as the larger value, so Height comes out positive.
                    if (isTop)
                    {
                        lowerZ += backdrillLayerModel.Height * 0.5 + SmallNumber;
                        upperZ += opposingLayerModel.Height * 0.5;
                    } else
                    {
                        lowerZ -= backdrillLayerModel.Height * 0.5 + SmallNumber;
                        upperZ -= opposingLayerModel.Height * 0.5;
                    }
                    if (lowerZ < upperZ)
                        Utils.Swap(ref lowerZ, ref upperZ);

                    drillModel.Height = Math.Abs(upperZ - lowerZ);
                    drillModel.ConeHeight = opposingLayerModel.Height;
                    drillModel.Rebuild();

                    // apply transform

                    Point3D viaPoint = viaModel.Transform.Transform(new Point3D(0, 0, 0));
                    // The drill takes the via's X and Y by passing the origin through the via's
                    // transform, and is centred on the span in Z; bottom drills are rotated by
                    // 180.
                    viaPoint.Z = (lowerZ + upperZ) * 0.5;

                    double angle = 0;
                    if (!isTop)
                        angle = 180;

                    drillModel.Transform = Utils.GetTransform(new Vector3D(viaPoint.X, viaPoint.Y, viaPoint.Z), new Vector3D(1, 1, 1), angle, 0, 0);

                    modelList.Add(drillModel);
                }
            }
        }

        private void AddSubStackCaption()
        {
            var caption = new SubStackCaption(this);
            modelList.Add(caption);
        }

        /// <summary>
        /// A caption is created only for a layer that is enabled in this sub-stack and has a model,
        /// skipping surface and surface finish types. Electric layers are labelled on the right and
        /// all others on the left.
        /// </summary>
        private void AddLayerCaptions()
        {
            foreach (ILayer layer in Stackup.DefaultStack.Layers)
            {
                var layerData = Stackup.GetLayer(new LayerId(layer.Id, SubStack.Id));
                var layerModel = GetLayerModelByLayerId(layer.Id);
                if (layerData.IsEnabled && layerModel != null && !layer.Type.IsSurface() && !layer.Type.IsSurfaceFinish())
                {
                    var caption = new LayerCaption(layerModel);
                    caption.Side = layer.Type.IsElectric() ? LayerCaption.RelativePosition.Right : LayerCaption.RelativePosition.Left;
                    caption.UpdatePos();
                    modelList.Add(caption);
                }
            }
        }

        /// <summary>
        /// Widens the via's range to the surface finish box right above the top end and right below
        /// the bottom end. These are found by adjacency in modelList, so this relies on running
        /// before Rebuild sorts it. Each drill in DrillModels for the same via adds its own range.
        /// </summary>
        private void AddViaToLayerModels(ViaModel viaModel)
        {
            // adjust via start and end layer for surface finishes
            LayerModel startLayerModel = viaModel.StartLayerModel;
            LayerModel stopLayerModel = viaModel.StopLayerModel;

            SurfaceFinishLayerModel surfaceFinishLayerModelTop = GetTopSurfaceFinishForLayerId(startLayerModel.Layer.Id);
            if (surfaceFinishLayerModelTop != null)
                startLayerModel = surfaceFinishLayerModelTop;

            SurfaceFinishLayerModel surfaceFinishLayerModelBottom = GetBottomSurfaceFinishForLayerId(stopLayerModel.Layer.Id);
            if (surfaceFinishLayerModelBottom != null)
                stopLayerModel = surfaceFinishLayerModelBottom;

            // add via to corresponding layers
            AddViaToLayerModels(viaModel, startLayerModel, stopLayerModel);

            // add via to the layers spanned by its backdrills
            foreach (var backdrillModel in DrillModels.Where(m => m.Via.Id.Equals(viaModel.Via.Id)))
            {
                AddViaToLayerModels(viaModel, backdrillModel.InnerLayerModel, backdrillModel.OuterLayerModel);
            }
        }

        /// <summary>
        /// Adds the via to every layer model between the two ends in LayerModels order, both ends
        /// included and in either argument order. Does nothing if either model is absent, and never
        /// adds the same via twice to one layer.
        /// </summary>
        private void AddViaToLayerModels(ViaModel viaModel, LayerModel startLayerModel, LayerModel stopLayerModel)
        {
            var list = LayerModels.ToList();
            int startIndex = list.IndexOf(startLayerModel);
            int endIndex = list.IndexOf(stopLayerModel);
            if (startIndex < 0 || endIndex < 0)
                return;

            if (startIndex > endIndex)
                Utils.Swap(ref startIndex, ref endIndex);

            for (int i = startIndex; i <= endIndex; i++)
            {
                LayerModel layerModel = list[i];
                if (!layerModel.ViaModels.Contains(viaModel))
                    layerModel.ViaModels.Add(viaModel);
            }
        }

        private LayerModel GetLayerModelByLayerId(Guid id)
        {
            return LayerModels.FirstOrDefault((LayerModel l) => l.Layer.Id.Equals(id));
        }

        /// <summary>
        /// Finds the signal model with this id and returns the model just before it in modelList if
        /// that is a surface finish. The result depends on modelList still being in stack order.
        /// </summary>
        private SurfaceFinishLayerModel GetTopSurfaceFinishForLayerId(Guid id)
        {
            for (int i = 0; i < modelList.Count; i++)
            {
                if (modelList[i] is SignalLayerModel model)
                {
                    if (model.Layer.Id.Equals(id) && i > 0 && modelList[i - 1] is SurfaceFinishLayerModel)
                        return ((SurfaceFinishLayerModel)modelList[i - 1]);
                }
            }
            return null;
        }

        private SurfaceFinishLayerModel GetBottomSurfaceFinishForLayerId(Guid id)
        {
            for (int i = 0; i < modelList.Count; i++)
            {
                if (modelList[i] is SignalLayerModel model)
                {
                    if (model.Layer.Id.Equals(id) && i < modelList.Count - 1 && modelList[i + 1] is SurfaceFinishLayerModel)
                        return ((SurfaceFinishLayerModel)modelList[i + 1]);
                }
            }
            return null;
        }

        /// <summary>
        /// Scans from the top and returns the first electric layer model, but returns null once an
        /// isolation layer is reached, so only copper above the first isolation counts.
        /// GetBottomCopperLayerModel does the same from the bottom.
        /// </summary>
        private LayerModel GetTopCopperLayerModel()
        {
            for (int i = 0; i < modelList.Count; i++)
            {
                if (modelList[i] is LayerModel model)
                {
                    if (model.Layer.IsIsolation())
                        break;
                    if (model.Layer.IsElectric())
                        return model;
                }
            }
            return null;
        }

        private LayerModel GetBottomCopperLayerModel()
        {
            for (int i = modelList.Count - 1; i >= 0; i--)
            {
                if (modelList[i] is LayerModel model)
                {
                    if (model.Layer.IsIsolation())
                        break;
                    if (model.Layer.IsElectric())
                        return model;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the real thickness in millimetres when UseRealLayerHeight is on and the layer has a
        /// Thickness property. Otherwise the default is scaled by type: electric 0.25, surface
        /// finish or plating 0.1, overlay 0.05, surface 0.2, any other 1. With a default of 0.1, an
        /// overlay gets 0.005.
        /// </summary>
        private double GetLayerHeight(ILayer layer, double defautLayerHeight)
        {
            double layerHeight;
            if (UseRealLayerHeight && layer.Properties.GetOrDefault("Thickness") != null)
            {         
                var layerThickness = layer.Thickness;
                layerThickness = layerThickness.ConvertTo(LengthUnit.Millimeter);
                layerHeight = layerThickness.Value;
            }
            else
            {
                layerHeight = defautLayerHeight;

                // The checks run in this order, so a layer matching several kinds takes the first
                // matching factor.
                if (layer.IsElectric())
                    layerHeight *= 0.25;
                else if (layer.IsSurfaceFinish() || layer.IsPlating())
                    layerHeight *= SmallNumber;
                else if (layer.IsOverlay())
                    layerHeight *= 0.05;
                else if (layer.IsSurface())
                    layerHeight *= 0.2;
            }
            return layerHeight;
        }
    }
}
