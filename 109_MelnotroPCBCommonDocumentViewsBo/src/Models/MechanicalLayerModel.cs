/*
 * Wraps one mechanical layer of a board for the board configuration views. It reads and writes the
 * layer's kind, enabled state and family index straight through the layer object, and refreshes
 * the board after each change. Two static factories build the lists: one holds all mechanical
 * layers sorted by index, the other only the layers the board reports as available. PairKind folds
 * each top/bottom kind into one pair kind, and its setter picks the top or bottom variant from
 * IsTop, which only TopMechanicalLayerModel turns on. Renumbering through ShortName moves the
 * layer's name, kind, visibility and primitives onto another mechanical layer and disables this
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Shared.Viewmodels;
using Melnotro.Pcb.Common.Helpers;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class MechanicalLayerModel : LayerModel
    {
        /// <summary>
        /// Compared against the wrapped layer's number in IsRouteGuide.
        /// </summary>
        private const uint DefaultRouteGuideMechanicalLayer = 32767;
        private readonly IPCB_MechanicalLayer mechLayer;

        /// <summary>
        /// Read by the PairKind setter; it is false here, so a base or bottom model always receives
        /// the bottom variant of a kind.
        /// </summary>
        protected virtual bool IsTop => false;
        protected virtual bool IsBottom => false;

        /// <summary>
        /// Returns one model per mechanical layer from the board's layer iterator, ordered by
        /// IndexInFamily; an uninitialized model yields an empty list without touching the board.
        /// </summary>
        public static List<MechanicalLayerModel> GetMechanicalLayers(BoardConfigurationModel model)
        {
            List<MechanicalLayerModel> enabled = new List<MechanicalLayerModel>();

            if (!model.IsInitialized)
                return enabled;

            IPCB_LayerObjectIterator it = model.Board.GetLayerIterator();
            IPCB_LayerObject[] layers = model.Board.GetLayersByCategory(it, TLayerCategory.eCategoryMechanicalLayers).ToArray();
            foreach (IPCB_LayerObject layerObject in layers)
            {
                enabled.Add(new MechanicalLayerModel(model, layerObject as IPCB_MechanicalLayer));
            }

            // Sorting keeps the list in family order whatever order the iterator gave, e.g. layers
            // 13, 1, 5 come out as 1, 5, 13.
            return enabled.OrderBy(x => x.IndexInFamily).ToList();
        }

        /// <summary>
        /// Unlike GetMechanicalLayers, this uses the iterator that includes non-editable layers and
        /// keeps only layers the board reports as available; the result stays in iterator order,
        /// unsorted.
        /// </summary>
        public static List<MechanicalLayerModel> GetAvailableMechanicalLayers(BoardConfigurationModel model)
        {
            List<MechanicalLayerModel> avaliable = new List<MechanicalLayerModel>();

            if (!model.IsInitialized)
                return avaliable;

            IPCB_LayerObjectIterator it = model.Board.GetLayerIterator_IncludeNonEditable();
            IPCB_LayerObject[] layers = model.Board.GetLayersByCategory(it, TLayerCategory.eCategoryMechanicalLayers).ToArray();
            foreach (IPCB_LayerObject layerObject in layers)
            {
                IPCB_MechanicalLayer mechLayer = layerObject as IPCB_MechanicalLayer;

                if (model.Board.IsMechanicalLayerAvailable(mechLayer))
                {
                    avaliable.Add(new MechanicalLayerModel(model, mechLayer));
                }
            }
            return avaliable;
        }

        public MechanicalLayerModel(BoardConfigurationModel model,
            IPCB_MechanicalLayer mechLayer) : base(model.Board, mechLayer)
        {
            this.mechLayer = mechLayer;
        }

        /// <summary>
        /// The getter reads the kind live from the layer; the setter writes it and refreshes the
        /// view, so every PairKind or IsEnabled change routed through here also refreshes.
        /// </summary>
        public TMechanicalLayerKind MechLayerKind
        {
            get { return mechLayer.GetState_Kind(); }
            set
            {
                mechLayer.SetState_Kind(value);
                Board.RefreshViewAndSetModified(false);
            }
        }

        /// <summary>
        /// Top and bottom kinds of the same purpose map to one pair kind, so mlCourtyardTop and
        /// mlCourtyardBottom both read as Courtyard; any other kind, mlUndefined included, reads as
        /// Undefined.
        /// </summary>
        public LayerPairKind PairKind
        {
            get
            {
                switch (MechLayerKind)
                {
                    case TMechanicalLayerKind.mlAssemblyBottom:
                    case TMechanicalLayerKind.mlAssemblyTop:
                        return LayerPairKind.Assembly;

                    case TMechanicalLayerKind.mlCoatingBottom:
                    case TMechanicalLayerKind.mlCoatingTop:
                        return LayerPairKind.Coating;

                    case TMechanicalLayerKind.mlComponentCenterBottom:
                    case TMechanicalLayerKind.mlComponentCenterTop:
                        return LayerPairKind.ComponentCenter;

                    case TMechanicalLayerKind.mlComponentOutlineBottom:
                    case TMechanicalLayerKind.mlComponentOutlineTop:
                        return LayerPairKind.ComponentOutline;

                    case TMechanicalLayerKind.mlCourtyardBottom:
                    case TMechanicalLayerKind.mlCourtyardTop:
                        return LayerPairKind.Courtyard;

                    case TMechanicalLayerKind.mlDesignatorBottom:
                    case TMechanicalLayerKind.mlDesignatorTop:
                        return LayerPairKind.Designator;

                    case TMechanicalLayerKind.mlDimensionsBottom:
                    case TMechanicalLayerKind.mlDimensionsTop:
                        return LayerPairKind.Dimensions;

                    case TMechanicalLayerKind.mlGluePointsBottom:
                    case TMechanicalLayerKind.mlGluePointsTop:
                        return LayerPairKind.GluePoints;

                    case TMechanicalLayerKind.mlGoldPlatingBottom:
                    case TMechanicalLayerKind.mlGoldPlatingTop:
                        return LayerPairKind.GoldPlating;

                    case TMechanicalLayerKind.mlValueBottom:
                    case TMechanicalLayerKind.mlValueTop:
                        return LayerPairKind.Value;

                    case TMechanicalLayerKind.ml3DBodyBottom:
                    case TMechanicalLayerKind.ml3DBodyTop:
                        return LayerPairKind.ThreeDimensionalBody;

                    case TMechanicalLayerKind.mlDiePadsBottom:
                    case TMechanicalLayerKind.mlDiePadsTop:
                        return LayerPairKind.DiePads;   

                    case TMechanicalLayerKind.mlWirebondingBottom:
                    case TMechanicalLayerKind.mlWirebondingTop:
                        return LayerPairKind.Wirebonding;

                    default:
                        return LayerPairKind.Undefined;
                }
            }
            // The side comes from IsTop: setting Courtyard on a TopMechanicalLayerModel stores
            // mlCourtyardTop, while on a base or bottom model it stores mlCourtyardBottom.
            // Undefined or any unlisted value clears the kind to mlUndefined.
            set
            {
                switch (value)
                {
                    case LayerPairKind.Assembly:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlAssemblyTop : TMechanicalLayerKind.mlAssemblyBottom;
                        break;

                    case LayerPairKind.Coating:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlCoatingTop : TMechanicalLayerKind.mlCoatingBottom;
                        break;

                    case LayerPairKind.ComponentCenter:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlComponentCenterTop : TMechanicalLayerKind.mlComponentCenterBottom;
                        break;

                    case LayerPairKind.ComponentOutline:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlComponentOutlineTop : TMechanicalLayerKind.mlComponentOutlineBottom;
                        break;

                    case LayerPairKind.Courtyard:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlCourtyardTop : TMechanicalLayerKind.mlCourtyardBottom;
                        break;

                    case LayerPairKind.Designator:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlDesignatorTop : TMechanicalLayerKind.mlDesignatorBottom;
                        break;

                    case LayerPairKind.Dimensions:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlDimensionsTop : TMechanicalLayerKind.mlDimensionsBottom;
                        break;

                    case LayerPairKind.GluePoints:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlGluePointsTop : TMechanicalLayerKind.mlGluePointsBottom;
                        break;

                    case LayerPairKind.GoldPlating:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlGoldPlatingTop : TMechanicalLayerKind.mlGoldPlatingBottom;
                        break;

                    case LayerPairKind.Value:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlValueTop : TMechanicalLayerKind.mlValueBottom;
                        break;

                    case LayerPairKind.ThreeDimensionalBody:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.ml3DBodyTop : TMechanicalLayerKind.ml3DBodyBottom;
                        break;

                    case LayerPairKind.DiePads:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlDiePadsTop : TMechanicalLayerKind.mlDiePadsBottom;
                        break;

                    case LayerPairKind.Wirebonding:
                        MechLayerKind = IsTop ? TMechanicalLayerKind.mlWirebondingTop : TMechanicalLayerKind.mlWirebondingBottom;
                        break;

                    default:
                        MechLayerKind = TMechanicalLayerKind.mlUndefined;
                        break;
                }
            }
        }
        /// <summary>
        /// The short name is the family index as text; assigning a different number moves this
        /// layer onto the mechanical layer that has that index.
        /// </summary>
        public string ShortName
        {
            get { return IndexInFamily.ToString(); }
            set
            {
                // int.Parse throws on text that is not an integer, before anything on the board
                // changes; the same number does nothing.
                int newIndex = int.Parse(value);
                if (IndexInFamily != newIndex)
                {
                    // The kind is captured first because the next line clears it on this layer.
                    // For example, renumbering a courtyard layer from 5 to 7 leaves layer 7 as
                    // courtyard and layer 5 undefined and disabled.
                    var kind = MechLayerKind;
                    MechLayerKind = TMechanicalLayerKind.mlUndefined;
                    // The target layer takes this layer's name, kind, an enabled flag and this
                    // layer's visibility, and then the primitives are moved onto it.
                    IPCB_MechanicalLayer tmpMechLayer = Board.MasterLayerStack.GetMechanicalLayer(newIndex);
                    tmpMechLayer.SetState_LayerName(Name);
                    tmpMechLayer.SetState_Kind(kind);
                    tmpMechLayer.SetState_MechLayerEnabled(true);
                    Board.GraphicalConfiguration.SetState_ToggleLayers(tmpMechLayer.V7_LayerID(), IsVisible);
                    Board.Board.RepositionPrimitivesFromLayerToLayer(mechLayer.V7_LayerID(), tmpMechLayer.V7_LayerID());
                    // Going through the IsEnabled setter clears the old layer's kind again and
                    // refreshes the view.
                    IsEnabled = false;
                    Board.RefreshViewAndSetModified(false);
                }
            }
        }
        /// <summary>
        /// This is the label shown in views. It is "M" plus the index for index 32 or lower, and
        /// for higher indexes only when the kind is undefined. Examples: index 12 gives "M12",
        /// index 40 with an assembly kind gives an empty string, and index 40 undefined gives
        /// "M40".
        /// </summary>
        public string ViewShortName
        {
            get
            {
                // With the wirebonds option on, die pad and wirebonding layers get no label at any
                // index.
                if (OptionsHelper.IsWirebondsImprovementEnabled())
                {
                    if (MechLayerKind == TMechanicalLayerKind.mlDiePadsBottom ||
                        MechLayerKind == TMechanicalLayerKind.mlDiePadsTop ||
                        MechLayerKind == TMechanicalLayerKind.mlWirebondingBottom ||
                        MechLayerKind == TMechanicalLayerKind.mlWirebondingTop)
                        return String.Empty;
                }
                 
                if (IndexInFamily <= 32)
                    return "M" + ShortName;

                return MechLayerKind == TMechanicalLayerKind.mlUndefined ? "M" + ShortName : String.Empty;
            }
        }

        /// <summary>
        /// Disabling first clears the kind, so a layer disabled here never keeps a kind; enabling
        /// leaves the current kind untouched.
        /// </summary>
        public bool IsEnabled
        {
            get { return mechLayer.GetState_MechLayerEnabled(); }
            set
            {
                if (!value)
                {
                    MechLayerKind = TMechanicalLayerKind.mlUndefined;
                }
                mechLayer.SetState_MechLayerEnabled(value);
                Board.RefreshViewAndSetModified(false);
            }
        }

        /// <summary>
        /// Asks the board's mechanical layer pairs on every read whether this layer's ID is used in
        /// a pair; nothing is cached.
        /// </summary>
        public bool IsInPair => Board.GetMechanicalLayerPairs().LayerUsed(mechLayer.V7_LayerID());

        public override bool IsMechanical => true;

        /// <summary>
        /// Compares the number of the wrapped V7 layer with DefaultRouteGuideMechanicalLayer.
        /// </summary>
        public bool IsRouteGuide => ((RT_PCB.TV7_LayerWrapper)this.TV7Layer).Number() == DefaultRouteGuideMechanicalLayer;
    }

    /// <summary>
    /// A mechanical layer whose PairKind setter picks the top variant of each kind.
    /// </summary>
    public class TopMechanicalLayerModel : MechanicalLayerModel
    {
        public TopMechanicalLayerModel(BoardConfigurationModel model, IPCB_MechanicalLayer mechLayer)
            : base(model, mechLayer)
        {
        }

        protected override bool IsTop => true;
    }

    public class BottomMechanicalLayerModel : MechanicalLayerModel
    {
        public BottomMechanicalLayerModel(BoardConfigurationModel model, IPCB_MechanicalLayer mechLayer)
            : base(model, mechLayer)
        {
        }
        protected override bool IsBottom => true;
    }
}
