/*
 * Swaps selected free pads for vias, and selected vias for pads, directly on the board. Each
 * public entry point hands a per-primitive callback to the board's free-pad or via walk. The
 * callback skips unselected items and members of undissolved reuse blocks, then removes the old
 * primitive from the board's primary registry. It builds the replacement at the same position with
 * the same hole size and mode, copies the per-layer sizes, and reattaches the net. Finally it
 * registers, selects and redraws the new primitive.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using RT_PCB;
using System;
using System.Linq;
using Melnotro.Pcb.Tools.Common;

namespace Melnotro.Pcb.Tools.Convertors
{
    public static class PadToVia
    {
        /// <summary>
        /// A null board makes both entry points do nothing.
        /// </summary>
        public static void Tools_ReplaceSelectedPadsWithVias(Board? aBoard)
        {
            if (aBoard == null)
            {
                return;
            }
            aBoard.ProcessFreePads(ReplacePadWithViaIfSelected);
        }

        public static void Tools_ReplaceSelectedViasWithPads(Board? aBoard)
        {
            if (aBoard == null)
            {
                return;
            }
            aBoard.ProcessAllVias(ReplaceViaWithPadIfSelected);
        }

        private static void ReplaceViaWithPadIfSelected(Primitive p)
        {
            Via thisVia = (Via)p;
            if (!thisVia.Selected)
            {
                return;
            }

            if (Placement.Align.IsPrimitiveBelongToUndissolvedReuseBlock(p))
            {
                return;
            }

            // The net is read before the via is unregistered, so the new pad can join the same net
            // afterwards.
            Net? net = (Net?)thisVia.vNet;
            ((Board)thisVia.OwnerBoard).CancelPrimaryWarehouseRegistration(p);
            var pad = new Pad();
            pad.x = p.x;
            pad.y = p.y;
            pad.HoleSize = thisVia.HoleSize;
            pad.Mode = thisVia.Mode;
            IPCB_LayerIterator it = thisVia.DefinitionLayerIterator();
            while (it.Next())
            {
                var aV7Layer = it.Layer();
                // A via holds a single size per layer, so the pad's X and Y both take it and the
                // shape is forced round. This gives a circular pad of the via's diameter on every
                // defined layer.
                pad.StackSizeX[aV7Layer] = thisVia.StackSize[aV7Layer];
                pad.StackSizeY[aV7Layer] = thisVia.StackSize[aV7Layer];
                pad.StackShape[aV7Layer] = TShape.eRounded;
            }
            if (net != null)
            {
                net.RegisterWithGroupWarehouse(pad);
            }
            ((Board)p.OwnerBoard).RegisterWithPrimaryWarehouse(pad);
            pad.Selected = true;
            ((Board)p.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(pad);
        }

        /// <summary>
        /// Returns a via diameter for one layer derived from the pad's extent. It returns 0 for
        /// non-signal layers, for non-positive sizes, and for shapes not listed. Rounded pads use
        /// the larger side, so 10×6 gives 10. Rectangular and rounded-rectangular pads use the
        /// diagonal, so 30×40 gives 50.
        /// </summary>
        private static int ComputePadSizeOnLayer(Pad aPad, TV7_Layer aLayer)
        {
            int size = 0;
            global::PCB.V7_Layer thisLayer = new(aLayer);
            if (!thisLayer.IsSignalLayer() && !thisLayer.IsSignalLayerFamily())
            {
                return size;
            }

            if (aPad.StackSizeX[aLayer] <= 0 || aPad.StackSizeY[aLayer] <= 0)
            {
                return size;
            }

            switch (aPad.StackShape[aLayer])
            {
                case TShape.eRounded:
                    size = Math.Max(aPad.StackSizeX[aLayer], aPad.StackSizeY[aLayer]);
                    break;
                case TShape.eRectangular:
                    {
                        var x = aPad.StackSizeX[aLayer] * 1.0;
                        var resultX = x * x;
                        var y = aPad.StackSizeY[aLayer] * 1.0;
                        var resultY = y * y;
                        size = (int)Math.Round(Math.Sqrt(resultX + resultY));
                    }
                    break;
                case TShape.eOctagonal:
                    {
                        var x = aPad.StackSizeX[aLayer] * 1.0;
                        var resultX = x * x;
                        var y = aPad.StackSizeY[aLayer] * 1.0;
                        var resultY = y * y;
                        var diagonal = Math.Sqrt(resultX + resultY);
                        y = Math.Min(aPad.StackSizeX[aLayer], aPad.StackSizeY[aLayer]) * 1.0;
                        y /= 2.0;
                        var halfSide = y;
                        y /= Math.Cos(Math.PI / 4.0);
                        halfSide /= Math.Cos(Math.PI / 8.0);
                        size = (int)Math.Round(diagonal - 2 * (y - halfSide)); // Subtract the difference of half-diagonal and half-side, multiplied by 2 (as we must subtract it on both sides).
                    }
                    break;
                case TShape.eRoundedRectangular:
                    {
                        var x = aPad.StackSizeX[aLayer] * 1.0;
                        var resultX = x * x;
                        var y = aPad.StackSizeY[aLayer] * 1.0;
                        var resultY = y * y;
                        size = (int)Math.Round(Math.Sqrt(resultX + resultY));
                    }
                    break;
            }
            return size;
        }

        private static void ReplacePadWithViaIfSelected(Primitive p)
        {
            Pad thisPad = (Pad)p;
            if (!thisPad.Selected)
            {
                return;
            }

            // Only pads spanning all layers are converted, so pads on a single layer stay as they
            // are.
            if (thisPad.Layer.LayerPartition() != TLayerPartition.eLayerPartition_AllLayers)
            {
                return;
            }

            if (Placement.Align.IsPrimitiveBelongToUndissolvedReuseBlock(thisPad))
            {
                return;
            }

            Net? net = (Net?)thisPad.vNet;
            ((Board)thisPad.OwnerBoard).CancelPrimaryWarehouseRegistration(thisPad);
            // The via is attached to the pad's net before its coordinates and sizes are set, and
            // before it is registered with the board.
            var via = new Via();
            if (net != null)
            {
                net.RegisterWithGroupWarehouse(via);
            }
            via.x = thisPad.x;
            via.y = thisPad.y;
            via.HoleSize = thisPad.HoleSize;
            via.Mode = thisPad.Mode;
            IPCB_LayerIterator it = thisPad.DefinitionLayerIterator();
            while (it.Next())
            {
                var aV7Layer = it.Layer();
                // Each defined layer gets its own computed diameter, so a layer where the pad
                // yields 0 gets a zero-size via entry.
                via.StackSize[aV7Layer] = ComputePadSizeOnLayer(thisPad, aV7Layer);
            }
            ((Board)thisPad.OwnerBoard).RegisterWithPrimaryWarehouse(via);
            via.Selected = true;
            ((Board)thisPad.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(via);
        }
    }
}
