/*
 * Animates a PCB component preview between two placements of location, rotation and layer, and
 * defines the placement data used as the endpoints. Create stores the material, a fixed z and
 * height and a controller over start and finish, then draws the frame for parameter 0. Update
 * writes absolute X, Y, rotation and layer on each frame, repaints the board and returns the
 * controller's completion flag. Dispose turns the preview off with the same z, height and scale.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Core;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
	internal class PcbComponentMoveChangeItem : IChangeIndicationItem
	{
		/// <summary>
		/// z and height are passed unchanged to every SetState_Preview call, both when the preview
		/// is on and when it is turned off.
		/// </summary>
		public static PcbComponentMoveChangeItem Create(IPCB_Component primitive, IndicationMaterial material,
            PcbComponentPlacementData start, PcbComponentPlacementData finish,
			int z, int height)
		{
			var item = new PcbComponentMoveChangeItem
			{
				material = material,
				component = primitive,
				z = z,
				height = height,
				moveController = new PcbComponentController (start, finish)
			};

            item.Update (0);
			
            return item;
		}

		public void Dispose()
		{
            if (component is null) return;
            float scale = (float)material.Scale;
			component.SetState_Preview(false, material.Color, (float)material.Transparency, z, height, scale, scale, scale);
            var board = PCB.IPCB_PrimitiveHelper.GetState_Board(component);
			board.ViewManager_GraphicallyInvalidatePrimitive(component);
			board.GraphicallyInvalidate();
		}

		public bool Update(double animationParameter)
		{
            if (component is null) return true;
            bool isCompleted = false;
            // The out flag from the controller is what Update returns, so the caller learns when
            // the controller reports the move done.
            var placement = moveController.GetPlacement(animationParameter, out isCompleted);

			// Material scale is applied equally on all three axes; a scale of 1.5 goes in as 1.5
			// on X, Y and Z.
			float scale = (float)material.Scale;
			component.SetState_Preview(true, material.Color, (float)material.Transparency, z, height, scale, scale, scale);

			// Placement values are absolute, so no previous position has to be tracked between
			// frames.
			component.SetState_XLocation(placement.Location.X);
			component.SetState_YLocation(placement.Location.Y);
			component.SetState_Rotation (placement.Rotation);
			PCB.IPCB_PrimitiveHelper.SetState_Layer (component, placement.Layer);

			RT_PCB.IPCB_Board board = PCB.IPCB_PrimitiveHelper.GetState_Board (component);
			board.ViewManager_GraphicallyInvalidatePrimitive (component);
			board.GraphicallyInvalidate ();
			return isCompleted;
		}

		private RT_PCB.IPCB_Component component;
		private PcbComponentController moveController;
		private IndicationMaterial material;
		int z;
		int height;
	}

    /// <summary>
    /// Immutable endpoint of a component move: values are set once in the constructor and exposed
    /// through getter-only properties.
    /// </summary>
    public class PcbComponentPlacementData
    {
        public BoardPoint Location { get; }
        public double Rotation { get; }
        public RT_PCB.TV6_Layer Layer { get; }

        public PcbComponentPlacementData(BoardPoint location, double rotation, RT_PCB.TV6_Layer layer)
        {
            Location = location;
            Rotation = rotation;
            Layer = layer;
        }
    }
}
