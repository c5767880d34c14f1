/*
 * Animates a free 3D component body as a preview moving between two transformations, driven by an
 * animation parameter. Create builds the item around a controller spanning start and finish,
 * records start as the current transformation and draws the first frame. Each Update then sets
 * rotation and Z absolutely through the body's model, but moves X and Y by the difference from the
 * last applied transformation. Dispose switches the preview off and repaints. Because X and Y
 * moves are relative, the recorded current transformation must match where the body actually sits.
 */
using System;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Core;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    internal class FreeBodyMoveChangeItem : IChangeIndicationItem
	{
        public static FreeBodyMoveChangeItem Create(IPCB_ComponentBody primitive, IndicationMaterial material,
            BodyTransformation start, BodyTransformation finish)
        {
            var item = new FreeBodyMoveChangeItem
			{
				material = material,
                componentBody = primitive,
                moveController = new Free3DBodyController (start, finish)
			};

            IPCB_PrimitiveHelper.GetState_Board(primitive);

            // Seeding with start before Update(0) makes the first XY move equal the offset between
            // start and the controller's placement at parameter 0.
            item.currentTransformation = start;
            item.Update(0);

            return item;
        }

        public void Dispose()
        {
            if (componentBody == null) return;

			// Switches the preview off with unit scale on all three axes and zero z and height,
			// then invalidates the body and the board so it is redrawn.
			componentBody.SetState_Preview(false, material.Color, (float)material.Transparency, 0, 0, 1, 1, 1);
            var board = IPCB_PrimitiveHelper.GetState_Board(componentBody);
            board.ViewManager_GraphicallyInvalidatePrimitive(componentBody);
			board.GraphicallyInvalidate();
        }

        public bool Update(double animationParameter)
        {
            // Without a body, Update changes nothing and returns true, reporting the move as
            // completed.
            if (componentBody is null) return true;
            var transformation = moveController.GetPlacement(animationParameter, out bool isCompleted);

            componentBody.SetState_Preview(true, material.Color, (float)material.Transparency, (int)0, 0, 1, 1, 1);
            // The body is movable only while the model and position are edited, and is locked
            // again after the model state is copied back.
            componentBody.SetState_Moveable(true);

            IPCB_ComponentBodyHelper.GetModel(componentBody).SetState(transformation.RotationX, transformation.RotationY,
                transformation.RotationZ, Convert.ToInt32(transformation.TranslationZ));
            // Deltas are rounded by Convert.ToInt32, which rounds halves to even; e.g. X going
            // from 100.0 to 112.6 moves the body by 13.
            var dx = Convert.ToInt32(transformation.TranslationX - currentTransformation.TranslationX);
            var dy = Convert.ToInt32(transformation.TranslationY - currentTransformation.TranslationY);

            componentBody.MoveByXY(dx, dy);
            // Stores the full transformation so the next frame's deltas are measured from this
            // one.
            currentTransformation = transformation;
            componentBody.SetState_FromModel();

			componentBody.SetState_Moveable(false);

            componentBody.GraphicallyInvalidate();
            var board = IPCB_PrimitiveHelper.GetState_Board(componentBody);
            board.ViewManager_GraphicallyInvalidatePrimitive(componentBody);
            board.GraphicallyInvalidate();

            return isCompleted;
        }

        private IPCB_ComponentBody componentBody;
		private Free3DBodyController moveController;
		private IndicationMaterial material;
        private BodyTransformation currentTransformation;
    }
}
