/*
 * Makes one or more PCB primitives blink as a preview overlay. Create stores the primitives,
 * material, z and height, then calls Update(0) so the preview state is set at once. Each Update
 * asks the blink controller whether the primitives are visible for the given animation parameter.
 * It then sets each primitive's preview with the material's colour, transparency and uniform
 * scale, invalidates the primitive, and redraws the board once. Dispose switches the preview off
 * with the same values and redraws.
 */
using Melnotro.Designer.Mechatronic.Core;
using Melnotro.Designer.Mechatronic.Contracts;
using System.Collections.Generic;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    class BlinkedPrimitiveItem : IChangeIndicationItem
    {
        List<IPCB_Primitive> regions;
        BlinkController blinkController = new BlinkController();
        IndicationMaterial material;
        int z;
        int height;
        public BlinkedPrimitiveItem() 
        {
        }
        /// <summary>
        /// z and height default to 0 for a single primitive; the primitive is wrapped in a new
        /// one-element list.
        /// </summary>
        public static BlinkedPrimitiveItem Create(IPCB_Primitive region, IndicationMaterial material, int z = 0, int height = 0)
        {
            var result = new BlinkedPrimitiveItem();
            result.material = material;
            result.regions = new List<IPCB_Primitive>() { region };
            result.z = z;
            result.height = height;
            result.Update(0);
            return result;
        }
        public static BlinkedPrimitiveItem Create(List<IPCB_Primitive> regions, IndicationMaterial material, int z, int height)
        {
            var result = new BlinkedPrimitiveItem();
            result.material = material;
            // The caller's list is stored, not copied, so later changes to it change what blinks.
            result.regions = regions;
            result.z = z;
            result.height = height;
            result.Update(0);
            return result;
        }


        public void Dispose()
        {
            // An empty or missing list leaves nothing to restore; returning early also avoids
            // using a null board below.
            if (regions == null || regions.Count == 0) return;
            float scale = (float)material.Scale;
            IPCB_Board board = null;
            foreach (var region in regions)
            {
                region.SetState_Preview(false, material.Color, (float)material.Transparency, z, height, scale, scale, scale);

                // The board is taken from the first primitive and reused for every other one, so
                // one GraphicallyInvalidate after the loop redraws them all.
                if (board == null)
                    board = region.GetState_Board();
                board.ViewManager_GraphicallyInvalidatePrimitive(region);
            }
            board.GraphicallyInvalidate();
        }

        public bool Update(double animationParameter)
        {
            // Returns true when there is nothing to animate and false after a normal blink step.
            if (regions == null || regions.Count == 0) return true;
            bool isVisible = blinkController.GetVisiblity(animationParameter);
            IPCB_Board board = null;
            foreach (var region in regions)
            {
                float scale = (float)material.Scale;
                region.SetState_Preview(isVisible, material.Color, (float)material.Transparency, z, height, scale, scale, scale);

                if (board == null)
                    board = region.GetState_Board();
                board.ViewManager_GraphicallyInvalidatePrimitive(region);
            }
            board.GraphicallyInvalidate();
            return false;
        }
    }
}
