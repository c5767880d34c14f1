using System.Collections.Generic;
using System.Linq;
using Basic;
using PCB;
using RT_PCB;

namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
    /// <summary>
    /// What the board holds, as the Gerber dialog's rows ask it: the board's layer classes, whether
    /// objects of a kind lie on a layer, whether plated or unplated through holes and a drill pair's
    /// holes are used.
    /// </summary>
    public partial class GerberSettingsRepository
    {
        /// <summary>The names of the board's object classes of layers, in the board's order.</summary>
        public IReadOnlyList<string> GetLayerClasses()
        {
            var board = GetBoard();
            if (board == null)
                return new string[0];
            return Objects(board, TObjectId.eClassObject).OfType<IPCB_ObjectClass>()
                .Where(x => x.GetState_MemberKind() == TClassMemberKind.eClassMemberKind_Layer)
                .Select(x => x.GetState_Name()).ToList();
        }

        /// <summary>
        /// Whether the board (a panel: also the boards embedded in it) holds an object of the kind on
        /// the layer.
        /// </summary>
        public bool IsPrimOnLayer(TObjectId objectId, V7_Layer layer, bool isPanel, IPCB_Board board)
        {
            if (board == null)
                return false;
            if (Objects(board, objectId, layer).Any())
                return true;
            return isPanel && Objects(board, TObjectId.eEmbeddedBoardObject).OfType<IPCB_EmbeddedBoard>()
                .Select(x => x.GetState_ChildBoard()).Any(x => x != null && x != board && Objects(x, objectId, layer).Any());
        }

        /// <summary>The board's embedded boards (a panel's), in the board's order.</summary>
        private List<IPCB_EmbeddedBoard> GetEmbeddedBoards()
        {
            var board = GetBoard();
            return board == null ? new List<IPCB_EmbeddedBoard>() : Objects(board, TObjectId.eEmbeddedBoardObject).OfType<IPCB_EmbeddedBoard>().ToList();
        }

        /// <summary>Whether a pad has a through hole that is plated (isPth) or not.</summary>
        public bool IsThroughHoleDrillsUsed(IPCB_Board board, bool isPth)
            => board != null && Objects(board, TObjectId.ePadObject).OfType<IPCB_Pad>().Any(x => x.GetState_HoleSize() > 0 && x.GetState_Plated() == isPth);

        /// <summary>Whether a via is drilled from the pair's one layer to its other.</summary>
        public bool IsDrillDrawingLayerPairUsed(IPCB_Board board, IPCB_DrillLayerPair rowTag)
        {
            if (board == null || rowTag == null)
                return false;
            var low = V7_Layer.V6ToV7(rowTag.GetState_LowLayer());
            var high = V7_Layer.V6ToV7(rowTag.GetState_HighLayer());
            return Objects(board, TObjectId.eViaObject).OfType<IPCB_Via>().Any(x =>
            {
                var (viaLow, viaHigh) = (x.GetState_LowLayer(), x.GetState_HighLayer());
                return (viaLow.ID == low.ID && viaHigh.ID == high.ID) || (viaLow.ID == high.ID && viaHigh.ID == low.ID);
            });
        }

        private static List<IPCB_Primitive> Objects(IPCB_Board board, TObjectId objectId, V7_Layer layer = null)
        {
            var result = new List<IPCB_Primitive>();
            var iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectId));
                if (layer == null)
                    iterator.AddFilter_AllLayers();
                else
                    iterator.AddFilter_LayerSetA(new TV7_Layer[] { layer });
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                    result.Add(primitive);
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
            return result;
        }
    }
}
