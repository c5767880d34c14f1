/*
 * Makes a newly added component body blink as a preview overlay, then removes it from the board
 * when disposed. Create returns null when the body has no model, so callers must check the result.
 * Update shows or hides the body according to the blink controller, scaled by the material.
 * Dispose restores a visible preview at unit scale, removes the body inside a
 * BeginModify/EndModify pair, and clears the reference, so later Update calls return true and
 * later Dispose calls do nothing.
 */
using Melnotro.Designer.Mechatronic.Core;
using Melnotro.Designer.Mechatronic.Contracts;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    class FreeBodyAddedChangeItem : IChangeIndicationItem
    {
        IPCB_ComponentBody componentBody;
        BlinkController blinkController = new BlinkController();
        IndicationMaterial material;
        public FreeBodyAddedChangeItem() { }
        public static FreeBodyAddedChangeItem Create(IPCB_ComponentBody componentBody, IndicationMaterial material)
        {
            var model = componentBody.GetModel();
            // A body without a model gets no item, and the caller receives null.
            if (model == null) return null;
            return new FreeBodyAddedChangeItem() { componentBody = componentBody, material = material };
        }

        public void Dispose()
        {
            if (componentBody == null) return;
            // The preview is reset to visible at scale 1 with no z offset before the body is
            // removed.
            componentBody.SetState_Preview(true, material.Color, (float)material.Transparency, 0, 0, 1, 1, 1);
            var board = componentBody.GetState_Board();
            if (board != null)
            {
                board.BeginModify();
                // The finally block makes sure EndModify is called even when RemovePCBObject
                // throws.
                try
                {
                    board.RemovePCBObject(componentBody);
                }
                finally
                {
                    board.EndModify();
                }
            }
            // Clearing the field makes a second Dispose a no-op and makes Update report true.
            componentBody = null;
        }

        public bool Update(double animationParameter)
        {
            // Returns true once the body has been disposed, and false after a normal blink step.
            if (componentBody == null) return true;
            bool isVisible = blinkController.GetVisiblity(animationParameter);
            float scale = (float)material.Scale;
            componentBody.SetState_Preview(isVisible, material.Color, (float)material.Transparency, 0, 0, scale, scale, scale);
            var board = componentBody.GetState_Board();
            board.ViewManager_GraphicallyInvalidatePrimitive(componentBody);
            board.GraphicallyInvalidate();
            return false;
        }
    }
}
