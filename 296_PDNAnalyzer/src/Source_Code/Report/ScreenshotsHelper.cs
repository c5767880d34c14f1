/*
 * Produces board images for the report in two ways. One draws a layer's simulation result shapes
 * onto a bitmap up to 4096 pixels per side. The other switches the live PCB view to a single
 * layer, zooms to the board outline, and renders the view into a bitmap. The live path changes the
 * shared view, so SaveVisualState and RestoreVisualState bracket it, using the two stored fields
 * to put back the viewport and the worst-case highlight flag. RestoreVisualState also rebuilds the
 * mesh display.
 */
using RT_PCB;
using System.Drawing;
using System.Collections.Generic;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using System;
using PDNA.DataModel;
using DXP;
using PDNA.Services;
using PDNAnalyzer.Source_Code.Report.Utils;
using System.Windows.Controls;
using LibTessDotNet.Double;

namespace PDNAnalyzer.Source_Code.Report
{
    public class ScreenshotsHelper
    {
        private PCB.CoordRect storedDisplayRect;
        private bool storedNeedDrawWorstCases;

        private SimulatorManager simulator;
        public ScreenshotsHelper(SimulatorManager simulator)
        {
            this.simulator = simulator;
        }

        /// <summary>
        /// Records the highlight flag and the current viewport; a second call overwrites the
        /// earlier values.
        /// </summary>
        public void SaveVisualState()
        {
            this.storedNeedDrawWorstCases = simulator.WorstCasesHighlightingHelper.HighlightingSettings.NeedHighlight;
            this.storedDisplayRect = simulator.Board.GraphicalView_ViewportRect();
        }

        /// <summary>
        /// Zooms back, restores the flag, resets visualisation settings, and redraws the meshes
        /// between PrepareToUpdateMeshes and FinalisateAfterMeshesUpdating.
        /// </summary>
        public void RestoreVisualState()
        {
            simulator.Board.GraphicalView_ZoomOnRect(this.storedDisplayRect.X1, this.storedDisplayRect.Y1, this.storedDisplayRect.X2, this.storedDisplayRect.Y2);

            simulator.WorstCasesHighlightingHelper.HighlightingSettings.NeedHighlight = this.storedNeedDrawWorstCases;

            simulator.Settings.Visualisation.ResetView();

            simulator.PrepareToUpdateMeshes();
            simulator.ClearMeshDisplay();
            simulator.RedrawMesh();

            simulator.WorstCasesHighlightingHelper.Refresh(WorstCasesHighlighting.Helper.ResetMode.Reset, false);

            simulator.FinalisateAfterMeshesUpdating();
        }

        public Bitmap RenderLayerArtworkScreenshot(LayerObject layer)
        {
            // Returns null when this layer has no result children.
            List<JsonResultChild> children = simulator.SimulateResult.JsonResult.GetAllChildrenByLayerObject(layer);
            if (children.Count == 0)
            {
                return null;
            }

            // Bounds come from GetChildrenBounds(null), not from this layer's children, so every
            // layer is scaled against the same box.
            BoundBox childrenBounds = simulator.SimulateResult.JsonResult.GetChildrenBounds(null);
            
            // The scale fits the longer side to 4096 pixels. For example, a 20 x 10 box gives
            // min(204.8, 409.6) = 204.8 and a 4096 x 2048 bitmap.
            double proportion = System.Math.Min(4096d / childrenBounds.Width, 4096d / childrenBounds.Height);

            int w = (int)System.Math.Round(childrenBounds.Width *  proportion);
            int h = (int)System.Math.Round(childrenBounds.Height * proportion);
            Bitmap screenBM = new Bitmap(w, h);

            // A layer without a PCB layer object is coloured as the multi-layer.
            RT_PCB.TV6_Layer layerV6 = layer.LayerObj == null ? RT_PCB.TV6_Layer.eMultiLayer : layer.LayerObj.V6_LayerID();
            
            var graphics = Graphics.FromImage(screenBM);
            // The fill starts at -1 and reaches one pixel past the size so the edges are fully
            // covered.
            graphics.FillRectangle(Brushes.Black, -1, -1, screenBM.Width + 1, screenBM.Height + 1);

            Color layerColor = GetLayerColor(layerV6);
            Pen pen = new Pen(layerColor);
            SolidBrush brush = new SolidBrush(layerColor);

            foreach (var child in children)
            {
                child.DrawOnBitmap(graphics, pen, brush, childrenBounds, proportion);
            }

            return screenBM;
        }

        private Color GetLayerColor(RT_PCB.TV6_Layer layerV6)
        {
            // In the board's colour value, the low byte is red, the next byte green and the next
            // blue; alpha is always 255. For example, 0x0000FF gives pure red.
            uint color = simulator.Board.GetState_LayerColor((byte)layerV6);
            byte r = (byte)(color & 0xFF);
            byte g = (byte)((color >> 8) & 0xFF);
            byte b = (byte)((color >> 16) & 0xFF);
            return Color.FromArgb(255, r, g, b);
        }

        /// <summary>
        /// Returns null without a PCB layer object. Otherwise it leaves the view showing one layer
        /// zoomed to the outline, which RestoreVisualState undoes.
        /// </summary>
        public Bitmap MakeLayerArtworkScreenshot(LayerObject layer)
        {
            if (layer.LayerObj == null)
            {
                return null;
            }

            simulator.PrepareToUpdateMeshes();
            simulator.ClearMeshDisplay();

            simulator.Settings.Visualisation.SetDefault2DViewConfig();
            ShowOneLayer(simulator.Board, layer.LayerObj.V6_LayerID());

            var BoardRect = simulator.Board.GetState_BoardOutline().BoundingRectangle();
            // Min and max order the corners, so the zoom rectangle is valid whichever way the
            // outline edges are stored.
            simulator.Board.GraphicalView_ZoomOnRect(System.Math.Min(BoardRect.Left, BoardRect.Right), System.Math.Min(BoardRect.Top, BoardRect.Bottom), System.Math.Max(BoardRect.Left, BoardRect.Right), System.Math.Max(BoardRect.Top, BoardRect.Bottom));
            
            simulator.Board.GraphicalView_ZoomRedraw();
            simulator.FinalisateAfterMeshesUpdating();

            Bitmap screenBM = MakeScreenshot(simulator.Board);

            // proportion is the outline's width over its height, so 8000 by 4000 gives 2.0, and
            // the image is cropped to that ratio around its centre. If the height is not above the
            // tiny threshold, the uncropped image is returned.
            double viewHeight = System.Math.Abs(BoardRect.Top - BoardRect.Bottom);
            double proportion = System.Math.Abs(BoardRect.Left - BoardRect.Right) / viewHeight;
            if (viewHeight > 1.5e-323)
            {
                return screenBM.CropCentralRectInProportion(proportion);
            }

            return screenBM;
        }

        /// <summary>
        /// Walks every physical layer in the stack, displays only the target layer and makes it the
        /// current layer.
        /// </summary>
        private void ShowOneLayer(RT_PCB.IPCB_Board board, RT_PCB.TV6_Layer targetLayerV6)
        {
            RT_PCB.IPCB_LayerStack layerStack = board.GetState_LayerStack();
            RT_PCB.IPCB_LayerObject lo = layerStack.First(RT_PCB.TLayerClassID.eLayerClass_Physical);
            while (lo != null)
            {
                bool isTargetLayer = (lo.V6_LayerID() == targetLayerV6);

                board.SetState_LayerIsDisplayed(lo.V7_LayerID(), isTargetLayer);
                if (isTargetLayer)
                {
                    board.SetState_CurrentLayerV7(lo.V7_LayerID());
                }

                lo = layerStack.Next(RT_PCB.TLayerClassID.eLayerClass_Physical, lo);
            }
        }

        /// <summary>
        /// Renders the main graphical view of the board's document into a bitmap the size of the
        /// view form. It returns null when there is no view or the owner document's kind is not
        /// "PCB". The board passed in is replaced by the one looked up from the owner document's
        /// file.
        /// </summary>
        public Bitmap MakeScreenshot(RT_PCB.IPCB_Board board)
        {
            string fileName = simulator.Board.GetState_FileName();
            var view = PDNAServiceProvider.ADService.GetDocumentByPath(fileName).GetSnippetView();
            Bitmap bmp = null;

            if (view?.GetOwnerDocument() != null && view.GetOwnerDocument().GetKind().Equals("PCB"))
            {
                int left = 0;
                int top = 0;
                int width = 0;
                int height = 0;
                ((RT_ClientServerInterface.IExternalForm)view).GetBounds(ref left, ref top, ref width, ref height);
                bmp = new Bitmap(width, height);
                rt_basic.TRect rect = new rt_basic.TRect { Bottom = height, Right = width };

                var gfx = Graphics.FromImage(bmp);
                var hdc = gfx.GetHdc();
                // Carries the HDC through its 64-bit value into a UIntPtr and back to an IntPtr
                // for RenderToDC.
                var result = new UIntPtr(BitConverter.ToUInt64(BitConverter.GetBytes((Int64)hdc), 0));

                board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(view.GetOwnerDocument().GetFileName());

                board.GetState_MainGraphicalView().RenderToDC((IntPtr)(long)result.ToUInt64(), width, height, rect, rect);

                // The HDC has to be released before the Graphics object can draw again.
                gfx.ReleaseHdc(hdc);
            }           

            return bmp;
        }
    }
}
