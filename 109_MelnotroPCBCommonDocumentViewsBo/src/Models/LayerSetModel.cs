/*
 * Wraps one of the board's saved layer sets. Renames go through the board's layer set manager, and
 * IsModified compares the set with the board's current view state. Equality and hash code follow
 * the wrapped set object.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Basic;
using PCBInterfaces;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class LayerSetModel
    {
        private readonly BoardModel board;
        private IPCB_BoardLayerSet2 layerSet;

        public static List<LayerSetModel> GetAllLayerSets(BoardModel boardModel)
        {
            return boardModel.GetLayerSets().Select(layerset => new LayerSetModel(layerset, boardModel)).ToList();
        }

        public LayerSetModel(IPCB_BoardLayerSet2 layerSet, BoardModel boardModel)
        {
            this.layerSet = layerSet;
            this.board = boardModel;
        }

        public string Name
        {
            get => this.layerSet.GetName();
            // The current name identifies the set, and the new name is sent with the set's current
            // active layer, layers and view side.
            set => this.board.LayerSetManager.UpdateLayerSet_IPCB_BoardLayerSetManager2(Name, value, ActiveLayer, this.layerSet.GetLayers(), IsViewFromBottom);
        }

        public bool IsLocked => this.layerSet.GetState_IsLocked();

        public bool IsViewFromBottom => this.layerSet.GetState_ViewFromBottom();

        public TV7_Layer ActiveLayer => this.layerSet.GetState_ActiveLayer();

        /// <summary>
        /// Unmodified only when the shown layers, the flip state and the current layer ID all match
        /// the set.
        /// </summary>
        public bool IsModified => !(this.board.GraphicalConfiguration.IsEqualLayerSet(this.layerSet.GetLayers()) && (this.board.GraphicalInterface.GetState_BoardFlipped() == this.layerSet.GetState_ViewFromBottom() && this.board.CurrentLayer.ID == this.ActiveLayer.ID));

        public override bool Equals(object obj)
        {
            // Two models are equal when they wrap the same set object.
            return (obj as LayerSetModel)?.layerSet == this.layerSet;
        }

        public override int GetHashCode()
        {
            // Uses the wrapped set's hash, so it agrees with Equals.
            return this.layerSet.GetHashCode();
        }
    }
}
