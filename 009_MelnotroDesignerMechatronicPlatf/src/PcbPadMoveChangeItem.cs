/*
 * Animates a pad preview between two board placements of location and rotation; unlike components,
 * the layer stays the same. Create builds the item around a controller over start and finish and
 * draws frame 0. Update writes absolute position and rotation on each frame and returns the
 * controller's completion flag, and Dispose switches the preview off and repaints.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Core;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
	internal class PcbPadMoveChangeItem : IChangeIndicationItem
	{
		public static PcbPadMoveChangeItem Create(IPCB_Pad pad, IndicationMaterial material,
            BoardObjectPlacementData start, BoardObjectPlacementData finish,
			int z, int height)
		{
			var item = new PcbPadMoveChangeItem
			{
				material = material,
				pad = pad,
				z = z,
				height = height,
				moveController = new BoardObjectController (start, finish)
			};
			item.Update (0);
			
            return item;
		}

		public void Dispose()
		{
            // Without a pad, Dispose does nothing and Update reports completion without touching
            // anything.
            if (pad is null) return;
            float scale = (float)material.Scale;
			pad.SetState_Preview(false, material.Color, (float)material.Transparency, z, height, scale, scale, scale);
            var board = IPCB_PrimitiveHelper.GetState_Board(pad);
			board.ViewManager_GraphicallyInvalidatePrimitive(pad);
			board.GraphicallyInvalidate();
		}

		public bool Update(double animationParameter)
		{
            if (pad is null) return true;
            bool isCompleted = false;
            var placement = moveController.GetPlacement(animationParameter, out isCompleted);

			float scale = (float)material.Scale;
			// The preview stays on for every frame with the stored z, height and uniform scale;
			// only Dispose switches it off.
			pad.SetState_Preview(true, material.Color, (float)material.Transparency, z, height, scale, scale, scale);
			pad.SetState_XLocation(placement.Location.X);
			pad.SetState_YLocation(placement.Location.Y);
			pad.SetState_Rotation(placement.Rotation);

			// Both the pad's own region and the whole board are invalidated so the moved pad is
			// redrawn.
			var board = IPCB_PrimitiveHelper.GetState_Board(pad);
			board.ViewManager_GraphicallyInvalidatePrimitive(pad);
			board.GraphicallyInvalidate();
			return isCompleted;
		}

		private IPCB_Pad pad;
		private BoardObjectController moveController;
		private IndicationMaterial material;
		int z;
		int height;
	}
}
