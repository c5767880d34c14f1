/*
 * Builds the list of layer pairs that the board configuration shows as component layers, and the
 * models behind those rows. GetComponentLayers gathers coverlay outline pairs and mechanical layer
 * pairs, sorts them, and then puts overlay, solder and paste pairs at the front. A
 * ComponentLayerModel wraps a top and a bottom layer and uses an EmptyLayerModel for a side that
 * is missing. MechanicalLayerPairModel adds Top and Bottom setters that rewrite the board's
 * mechanical pair and move layers in and out of the model's pool of available mechanical layers.
 * KeepoutsVisibilityModel maps visibility, opacity and draft mode onto the keepout settings in the
 * board's graphical configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using PCB;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class ComponentLayerModel
    {
        private readonly LayerModel top;
        private readonly LayerModel bottom;
        protected readonly BoardConfigurationModel Model;

        /// <summary>
        /// Returns an empty list when the model is not initialized or the board has one substack or
        /// none. For each mask-category layer that is a top or bottom coverlay outline layer, it
        /// scans the substacks. The dielectrics present on a substack choose the pairing: both
        /// sides, top only, or bottom only. Each break ends the substack scan for the current
        /// layer, so one layer adds at most one pair.
        /// </summary>
        private static List<ComponentLayerModel> GetComponentCoverlayOutlineLayers(BoardConfigurationModel model)
        {
            var layers = new List<ComponentLayerModel>();

            if (!model.IsInitialized)
                return layers;

            if (model.Board.MasterLayerStack.SubstackCount() <= 1)
                return layers;

            var layerIter = model.Board.GetLayerIterator();
            var layerList = model.Board.GetLayersByCategory(layerIter, TLayerCategory.eCategoryMaskLayers);
            foreach (IPCB_LayerObject item in layerList)
            {
                // Wraps the iterated layer's ID so the coverlay outline tests can be run on it.
                var item2 = new global::PCB.V7_Layer(item.V7_LayerID());
                if (!item2.IsCoverlayOutlineTopLayer() && !item2.IsCoverlayOutlineBottomLayer())
                    continue;

                // The substack index i is passed to CoverlayOutlineLayer, which gives the guide
                // layer IDs that belong to that substack.
                for (int i = 0; i < model.Board.MasterLayerStack.SubstackCount(); ++i)
                {
                    var stack = model.Board.MasterLayerStack.GetState_Substacks(i);
                    var topMask = stack.DielectricTop();
                    var bottomMask = stack.DielectricBottom();
                    // With dielectric on both sides, a pair is added only when the iterated layer
                    // is the substack's top guide layer. The iterated layer becomes the top of the
                    // pair and the bottom guide layer's object becomes the bottom.
                    if (topMask != null && bottomMask != null)
                    {
                        var topGuideLayer = global::PCB.V7_Layer.CoverlayOutlineLayer(i, true);
                        var bottomGuideLayer = global::PCB.V7_Layer.CoverlayOutlineLayer(i, false);

                        //if layer iterator contains top guide layer
                        if (topGuideLayer.Data.ID == item.V7_LayerID().ID)
                        {
                            var outlineLayer = model.Board.LayerStack.LayerObject(bottomGuideLayer.Data);
                            // If the board has no object for the bottom guide layer, the scan
                            // stops and this layer adds no pair.
                            if (outlineLayer == null)
                                break;

                            layers.Add(
                               new ComponentLayerModel(model, item, outlineLayer)
                               {
                                   CanChangeVisibility = true,
                                   IsCoverlayPair = true,
                               });

                            break;
                        }
                    }
                    else if (topMask != null && bottomMask == null)
                    {
                        // With dielectric on the top only, the pair has the top outline layer and
                        // an empty bottom.
                        var topGuideLayer = global::PCB.V7_Layer.CoverlayOutlineLayer(i, true);

                        //if layer iterator contains top guide layer
                        if (topGuideLayer.Data.ID == item.V7_LayerID().ID)
                        {
                            var outlineLayer = model.Board.LayerStack.LayerObject(topGuideLayer.Data);

                            if (outlineLayer == null)
                                break;

                            layers.Add(
                               new ComponentLayerModel(model, outlineLayer, null)
                               {
                                   CanChangeVisibility = true,
                                   IsCoverlayPair = true,
                               });

                            break;
                        }
                    }
                    else if (topMask == null && bottomMask != null)
                    {
                        // With dielectric on the bottom only, the pair has an empty top and the
                        // bottom outline layer.
                        var bottomGuideLayer = global::PCB.V7_Layer.CoverlayOutlineLayer(i, false);

                        //if layer iterator contains bottom guide layer
                        if (bottomGuideLayer.Data.ID == item.V7_LayerID().ID)
                        {
                            var outlineLayer = model.Board.LayerStack.LayerObject(bottomGuideLayer.Data);

                            if (outlineLayer == null)
                                break;

                            layers.Add(
                              new ComponentLayerModel(model, null, outlineLayer)
                              {
                                  CanChangeVisibility = true,
                                  IsCoverlayPair = true,
                              });

                            break;
                        }
                    }
                }
            }
            return layers;
        }

        /// <summary>
        /// Coverlay pairs come first. They are dropped when the board is not a library and separate
        /// component layers are enabled. A mechanical pair is added only when both of its layers
        /// resolve to IPCB_MechanicalLayer. Each one keeps its collection index i, which PairKind
        /// uses later.
        /// </summary>
        public static List<ComponentLayerModel> GetComponentLayers(BoardConfigurationModel model)
        {
            var result = new List<ComponentLayerModel>();
            var coverlayLayers = GetComponentCoverlayOutlineLayers(model);
            result.AddRange(coverlayLayers);

            if (!model.IsInitialized)
                return result;

            if (!model.Board.IsLibrary)
                if (model.Board.EnableSeparateComponentLayers)
                    result.Clear();

            var mechPairsColl = model.Board.GetMechanicalLayerPairs();
            for (var i = 0; i < mechPairsColl.Count(); i++)
            {
                var item = mechPairsColl.GetState_LayerPair(i);
                var stackID = mechPairsColl.GetState_LayerPairLayerStackID(i);
                var top = model.Board.LayerStackV7.GetState_LayerObject_V7(item.Layer1) as IPCB_MechanicalLayer;
                var bottom = model.Board.LayerStackV7.GetState_LayerObject_V7(item.Layer2) as IPCB_MechanicalLayer;
                if (top != null && bottom != null)
                    result.Add(new MechanicalLayerPairModel(model, top, bottom, i, stackID));
            }
            // OrderBy is stable, so pairs with the same key keep the order in which they were
            // added. An EmptyLayerModel top reports 0.
            result = result.OrderBy(x => x.Top?.IndexInFamily ?? x.Bottom?.IndexInFamily ?? 0).ToList();
            // Each insert goes to index 0, so the last insert ends up first. The finished list
            // starts with overlay, then solder, then paste, followed by the sorted pairs.
            result.Insert(0, new ComponentLayerModel(model, model.Board.GetLayerByConstant(TLayerConstant.cTopPaste), model.Board.GetLayerByConstant(TLayerConstant.cBottomPaste)));
            result.Insert(0, new ComponentLayerModel(model, model.Board.GetLayerByConstant(TLayerConstant.cTopSolder), model.Board.GetLayerByConstant(TLayerConstant.cBottomSolder)));
            result.Insert(0, new ComponentLayerModel(model, model.Board.GetLayerByConstant(TLayerConstant.cTopOverlay), model.Board.GetLayerByConstant(TLayerConstant.cBottomOverlay)));

            return result;
        }

        /// <summary>
        /// Leaves the top and bottom fields unset. It serves MechanicalLayerPairModel, which keeps
        /// its own fields and overrides Top and Bottom.
        /// </summary>
        protected ComponentLayerModel(BoardConfigurationModel model)
        {
            this.Model = model;
            this.CanChangeVisibility = true;
        }

        public ComponentLayerModel(BoardConfigurationModel model, IPCB_LayerObject layerTop, IPCB_LayerObject layerBottom)
            : this(model)
        {
            // A null side becomes an EmptyLayerModel, so Top and Bottom are never null after this
            // constructor.
            this.top = layerTop != null ? (LayerModel)new LayerModel(model.Board, layerTop) : new EmptyLayerModel(model.Board);
            this.bottom = layerBottom != null ? (LayerModel)new LayerModel(model.Board, layerBottom) : new EmptyLayerModel(model.Board);

            // The stack name and identity always come from layerTop, even when layerTop is null.
            SourceName = model.Board.GetStackName(layerTop);
            SourceIdentity = model.Board.GetStackIdentity(layerTop);
            CanChangeVisibility = true;
        }

        public virtual LayerModel Top
        {
            get { return this.top; }
            // Assignments are ignored here. Only MechanicalLayerPairModel acts on them.
            set { }
        }

        public virtual LayerModel Bottom
        {
            get { return this.bottom; }
            set { }
        }

        public virtual TMechanicalLayerPairKind PairKind
        {
            // Plain pairs report the default pair kind, and assignments are ignored.
            get { return default(TMechanicalLayerPairKind); }
            set { }
        }

        public string SourceName { get; protected set; }

        public string SourceIdentity { get; protected set; }

        public bool CanChangeVisibility { get; private set; }

        /// <summary>
        /// Set to true only for the pairs built from coverlay outline layers.
        /// </summary>
        public bool IsCoverlayPair { get; private set; }
    }

    /// <summary>
    /// Wraps one entry of the board's mechanical layer pair collection. PairIndex is the entry's
    /// position, read on each PairKind access. SourceIdentity is stackID when stackID is not empty,
    /// otherwise the top layer's stack identity, and SourceName is then looked up from that
    /// identity.
    /// </summary>
    public class MechanicalLayerPairModel : ComponentLayerModel
    {
        private MechanicalLayerModel top;
        private MechanicalLayerModel bottom;
        protected readonly int PairIndex;

        public MechanicalLayerPairModel(BoardConfigurationModel model, IPCB_MechanicalLayer layerTop, IPCB_MechanicalLayer layerBottom, int pairIndex, string stackID)
            : base(model)
        {
            this.top = new TopMechanicalLayerModel(model, layerTop);
            this.bottom = new BottomMechanicalLayerModel(model, layerBottom);
            this.PairIndex = pairIndex;
            this.SourceIdentity = string.IsNullOrEmpty(stackID) ? model.Board.GetStackIdentity(layerTop) : stackID;
            this.SourceName = model.Board.GetStackName(SourceIdentity);
        }

        public override LayerModel Top
        {
            get
            {
                return this.top;
            }
            set
            {
                // The board pair changes only if removing the old pair succeeds. SetModified runs
                // in both cases.
                if (!this.Model.IsInitialized)
                    return;

                if (Model.Board.RemoveMechanicalLayerPair(this.top.TV7Layer, this.bottom.TV7Layer))
                {
                    // The chosen layer leaves the available pool and the replaced top layer
                    // returns to it. The getter then returns the chosen top model.
                    Model.AvailableMechanicalLayers.Remove(value as MechanicalLayerModel);
                    Model.Board.AddMechanicalLayerPair(SourceIdentity, value.TV7Layer, this.bottom.TV7Layer);
                    Model.AvailableMechanicalLayers.Add(this.top);
                    this.top = value as MechanicalLayerModel;
                }

                Model.Board.SetModified();
            }
        }

        /// <summary>
        /// Gives the top as a MechanicalLayerModel for callers that need the mechanical type.
        /// </summary>
        public MechanicalLayerModel MechanicalTop
        {
            get
            {
                return this.Top as MechanicalLayerModel;
            }
        }

        public override LayerModel Bottom
        {
            get
            {
                return this.bottom;
            }
            set
            {
                if (!this.Model.IsInitialized)
                    return;

                // Like the Top setter, this one also updates the available mechanical layers.
                if (Model.Board.RemoveMechanicalLayerPair(this.top.TV7Layer, this.bottom.TV7Layer))
                {
                    Model.AvailableMechanicalLayers.Remove(value as MechanicalLayerModel);
                    Model.Board.AddMechanicalLayerPair(SourceIdentity, this.top.TV7Layer, value.TV7Layer);
                    // The replaced bottom goes back into the available pool before the field moves
                    // to the chosen layer.
                    Model.AvailableMechanicalLayers.Add(this.bottom);
                    this.bottom = value as MechanicalLayerModel;
                }

                Model.Board.SetModified();
            }
        }

        public MechanicalLayerModel MechanicalBottom
        {
            get
            {
                return this.Bottom as MechanicalLayerModel;
            }
        }

        public override TMechanicalLayerPairKind PairKind
        {
            get
            {
                if (!this.Model.IsInitialized)
                    return default(TMechanicalLayerPairKind);

                if (this.Model == null || this.Model.Board == null)
                    return default(TMechanicalLayerPairKind);

                // The pairs collection is read fresh on each access, and the kind is looked up by
                // the index stored at construction.
                var pairs = this.Model.Board.GetMechanicalLayerPairs();
                return pairs.GetState_LayerPairKind(this.PairIndex);
            }
            set
            {
                if (!this.Model.IsInitialized)
                    return;

                var pairs = this.Model.Board.GetMechanicalLayerPairs();
                // Writes the kind straight to the board's pair collection. Unlike the Top and
                // Bottom setters, it calls neither SetModified nor a refresh.
                pairs.SetState_LayerPairKind(PairIndex, value);
            }
        }
    }

    /// <summary>
    /// Keepouts have no layer of their own. Visibility, draft mode and opacity map onto single
    /// settings in the graphical configuration.
    /// </summary>
    public class KeepoutsVisibilityModel : VisibilityModelBase
    {
        protected const string KeepoutsVisibilityName = "Keepouts";

        public KeepoutsVisibilityModel(BoardModel model) : base(model, KeepoutsVisibilityName)
        {
        }

        public override bool IsVisible
        {
            // Draft and full draw modes both count as visible. Only the hidden mode counts as not
            // visible.
            get => Board.GraphicalConfiguration.GetState_KeepoutsDrawMode() != TDrawModeEx.eViewDrawHidden;
            set
            {
                // Showing uses draft mode only when IsDraft is true; a null or false IsDraft gives
                // full mode. Hiding always sets the hidden mode.
                Board.GraphicalConfiguration.SetState_KeepoutsDrawMode(value ? IsDraft == true  ? TDrawModeEx.eViewDrawDraft : TDrawModeEx.eViewDrawFull : TDrawModeEx.eViewDrawHidden);
                Board.RefreshViewAndSetModified(false);
            }
        }

        public override float Opacity
        {
            // The selector ignores the layer, so the result is the single keepout opacity value.
            get => Board.GetAllLayers().Max(layer => Board.GraphicalConfiguration.GetState_KeepoutsOpacity());
            set
            {
                // The value written doesn't depend on the layer, so the same keepout opacity is
                // written once for each layer.
                foreach (var layer in Board.GetAllLayers())
                {
                    Board.GraphicalConfiguration.SetState_KeepoutsOpacity(value);
                }
                // The view refresh is deferred through DelayedInvoke, and the board is not marked
                // modified.
                DelayedInvoke.Execute(Board.RefreshView);
            }
        }

        public override bool DraftMode
        {
            // The first read caches IsDraft from the current draw mode. Later reads return the
            // cached value.
            get => (IsDraft ?? (IsDraft = Board.GraphicalConfiguration.GetState_KeepoutsDrawMode() == TDrawModeEx.eViewDrawDraft)).Value;
            set
            {
                // The choice is cached even while keepouts are hidden, so the next IsVisible =
                // true uses it.
                IsDraft = value;
                if (IsVisible)
                {
                    Board.GraphicalConfiguration.SetState_KeepoutsDrawMode(value ? TDrawModeEx.eViewDrawDraft : TDrawModeEx.eViewDrawFull);
                    Board.RefreshViewAndSetModified(false);
                }
            }
        }
    }
}
