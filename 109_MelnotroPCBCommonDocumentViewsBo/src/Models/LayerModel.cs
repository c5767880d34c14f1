/*
 * Wraps one board layer, identified by its V7 layer ID, and exposes its color, visibility, name
 * and flags. Reads and writes go through the board's system options, graphical configuration and
 * layer stack, and most setters refresh the view. GetAllVisibleLayers builds a model for each
 * visible layer and sorts them by layer family, then by ID.
 */
using System.Collections.Generic;
using System.Linq;
using PCB;
using RT_PCB;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class LayerModel
    {
        private readonly IPCB_LayerObject2 layer;
        private readonly Basic.TV7_Layer layerID;

        protected readonly BoardModel Board;

        public static List<LayerModel> GetAllVisibleLayers(BoardModel boardModel)
        {
            var layers = boardModel.GetAllVisibleLayers().Select(layer => new LayerModel(boardModel, layer)).ToList();
            // Sorts by family rank first. Layers with the same rank are ordered by ID.
            layers.Sort((layer1, layer2) =>
            {
                int result = GetLayerOrder(layer1).CompareTo(GetLayerOrder(layer2));
                if (result != 0)
                    return result;

                return layer1.Id.CompareTo(layer2.Id);
            });

            return layers;
        }

        /// <summary>
        /// Ranks layers by family. Top is 0, mid layers are 10000+N, planes 20000+N, bottom 30000
        /// and mechanical 40000+N. Overlay, paste and solder get 50001 to 50006, misc 60000+N and
        /// multi 70000. A mid layer with N 3 gives 10003 and sorts before a plane with N 1 at
        /// 20001. Any other layer gets 0 and ties with top.
        /// </summary>
        private static int GetLayerOrder(LayerModel layerModel)
        {
            var v7layer = new global::PCB.V7_Layer(layerModel.layerID);
            if (v7layer.IsTopLayer())
                return 0;
            if (v7layer.IsMidLayer())
                return 10000 + v7layer.N;
            if (v7layer.IsInternalPlaneLayer())
                return 20000 + v7layer.N;
            if (v7layer.IsBottomLayer())
                return 30000;
            if (v7layer.IsMechanicalLayer())
                return 40000 + v7layer.N;
            if (v7layer.IsTopOverlay())
                return 50001;
            if (v7layer.IsBottomOverlay())
                return 50002;
            if (v7layer.IsTopPaste())
                return 50003;
            if (v7layer.IsBottomPaste())
                return 50004;
            if (v7layer.IsTopSolder())
                return 50005;
            if (v7layer.IsBottomSolder())
                return 50006;
            if (v7layer.IsMiscLayer())
                return 60000 + v7layer.N;
            if (v7layer.IsMultiLayer())
                return 70000;

            return 0;
        }

        public LayerModel(BoardModel boardModel, IPCB_LayerObject layerObject)
        {
            this.Board = boardModel;
            // The layer ID is set only when an object is given. A null object, as EmptyLayerModel
            // passes, leaves it at its default.
            this.layer = layerObject as IPCB_LayerObject2;
            if (layerObject != null)
                this.layerID = layerObject.V7_LayerID();
        }

        public virtual Basic.TV7_Layer TV7Layer
        {
            get { return this.layerID; }
        }

        public virtual uint Id
        {
            get { return this.layerID.ID; }
        }

        public virtual int IndexInFamily
        {
            get { return new global::PCB.V7_Layer(this.layerID).Number(); }
        }

        public virtual uint Color
        {
            get
            {
                return Board.SystemOptions.GetState_LayerColors_V7(this.layerID);
            }
            set
            {
                // The color is stored in the system options under the layer ID. The view is then
                // both refreshed and fully updated.
                Board.SystemOptions.SetState_LayerColors_V7(this.layerID, value);
                Board.RefreshView();
                Board.FullUpdateView();
            }
        }

        public virtual bool IsToggleAllowed
        {
            // A layer can be toggled only if the configuration allows it and it is not among the
            // active layers.
            get { return Board.GraphicalConfiguration.GetState_ToggleLayerAllowed(this.layerID) && !Board.GraphicalConfiguration.GetState_ActiveLayers().Contains(this.layerID); }
        }

        public virtual bool IsVisible
        {
            // Returns false when there is no graphical configuration.
            get { return Board.GraphicalConfiguration?.GetState_ToggleLayers(this.layerID) ?? false; }
            set
            {
                Board.GraphicalConfiguration.SetState_ToggleLayers(this.layerID, value);
                Board.RefreshView();
            }
        }

        public virtual string Name
        {
            // A route tool path layer always shows a fixed label instead of the board's layer
            // name.
            get { return this.IsRouteToolPath ? "Route Tool Path" : Board.LayerName(this.layerID); }
            set
            {
                // The name is written only when the layer object exists and the name differs, so
                // an unchanged name doesn't mark the board modified.
                var layer = Board.LayerStack.LayerObject(this.layerID);
                if (layer != null && !string.Equals(layer.GetState_LayerName(), value))
                {
                    layer.SetState_LayerName(value);
                    Board.RefreshViewAndSetModified(true);
                }
            }
        }

        public virtual bool IsUsed => Board.IsLayerUsed(this.layerID);

        public virtual bool IsMechanical => false;

        public virtual bool IsRouteToolPath => Board.IsRouteToolPathLayer(layerID);

        public virtual bool IsLinkedToSheet
        {
            get
            {
                return Board.GraphicalConfiguration.GetState_MechLayerLinkedToSheet(layerID);
            }
            set
            {
                Board.GraphicalConfiguration.SetState_MechLayerLinkedToSheet(layerID, value);
            }
        }

        public override string ToString()
        {
            // With separate component layers enabled, the layer object's display name is used; a
            // model without a layer object (an empty slot) shows its name.
            return this.Board.EnableSeparateComponentLayers && this.layer != null ? this.layer.GetState_LayerDisplayName(TLayerNameDisplayMode.eLayerNameDisplay_Long) : this.Name;
        }

        public virtual bool IsSingle
        {
            get { return this.layer.GetState_DisplayInSingleLayerMode(); }
            set { this.layer.SetState_DisplayInSingleLayerMode(value); Board.UpdateView(); }
        }

        public bool IsCoverLayer
        {
            get
            {
                // True for overlay, solder mask and paste mask layers.
                var v7Layer = new global::PCB.V7_Layer(layerID);
                return v7Layer.IsOverlayLayer() || v7Layer.IsSolderMaskLayer() || v7Layer.IsPasteMaskLayer();
            }
        }
    }
}
