/*
 * Draws every layer stack side by side as horizontal bars, one column per stack and one
 * equal-height slot per layer position, and saves the drawing to an image file. A layer's category
 * decides both the bar colour and the share of its slot the bar fills. Signal layers are drawn as
 * a row of separate pieces, while other layers are solid. All stacks use the largest layer count
 * for the slot height, so their rows line up.
 */
using Rt_LayerStackManager.Interfaces;
using System.Windows;
using System.Windows.Media;
using Melnotro.LayerStackManager.UI.TraceLineImages;
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public class LayerStackImageGenerator
    {
        static Color solderMaskRowColor = TLHelper.ColorFromHTML("#367736");
        static Color copperRowColor = Colors.Orange;
        static Color dialectricRowColor = TLHelper.ColorFromHTML("#6f6f6f");
        static Color overlayRowColor = TLHelper.ColorFromHTML("#AEAF3F");

        /// <summary>
        /// Categories are tested in order; signal and plane layers share the copper colour, and
        /// anything unmatched is white.
        /// </summary>
        public static Color GetLayerColor(PCB.V7_Layer layer)
        {
            if (layer.IsSignalLayer() || layer.IsInternalPlaneLayer())
                return copperRowColor;

            if (layer.IsSolderMaskLayer())
                return solderMaskRowColor;

            if (layer.IsOverlayLayer())
                return overlayRowColor;

            if (layer.IsDielectricLayer())
                return dialectricRowColor;

            return Colors.White;
        }

        /// <summary>
        /// Returns the fraction of a row slot the bar fills: one half for copper and dielectric,
        /// one fifth for everything else.
        /// </summary>
        public static double GetLayerDisplayThickness(PCB.V7_Layer layer)
        {
            const double layerCuThick = 0.5;
            if (layer.IsSignalLayer() || layer.IsInternalPlaneLayer())
                return layerCuThick;

            if (layer.IsSolderMaskLayer())
                return 0.2;

            if (layer.IsOverlayLayer())
                return 0.2;

            if (layer.IsDielectricLayer())
                return layerCuThick;

            return 0.2;
        }
        
        private static Drawing GenerateDrawing(PCB.V7_Layer layer, int argWidth, int argHeight, int layersCount, int stacksCount, int row, int column)
        {
            // argHeight / layersCount is integer division before the fraction is applied: height
            // 400 with 20 slots gives 20, so copper bars are 10 high and solder mask bars 4.
            int layerHeight = (int)(argHeight / layersCount * GetLayerDisplayThickness(layer));
            int stackWidth = (int)(argWidth / stacksCount);

            int startX;
            int startY;
            int endX;
            int endY;
            startX = column * (int)stackWidth;
            // The bar is centred in its slot: row 3 with slot 20 and bar 10 starts at 3 * 20 + (20
            // - 10) / 2 = 65.
            startY = row * (int)(argHeight / layersCount) + ((int)(argHeight / layersCount) - layerHeight) / 2;
            endY = startY + layerHeight;
            endX = startX + stackWidth;
            
            if (layer.IsSignalLayer())
            {
                DrawingGroup group = new DrawingGroup();
                // Each piece is one and a half bar heights wide, followed by an equal gap. A bar
                // of 10 on a 400-wide stack gives width 15, step 30 and 400 / 30 = 13 pieces, the
                // first starting 15 in from the stack's left edge.
                int pieceWidth = layerHeight + layerHeight / 2;
                int pieceStep = pieceWidth * 2;
                int pieces = stackWidth / pieceStep;
                for (int i = 0; i < pieces; ++i)
                {
                    int startCurrent = startX + pieceWidth + i * pieceStep;
                    int endCurrent = startCurrent + pieceWidth;
                    var drawing = TLHelper.CreateOutlinePathDrawing(
                        new List<Point>() { new Point(startCurrent, startY), new Point(endCurrent, startY), new Point(endCurrent, endY), new Point(startCurrent, endY) }, 0, Colors.Transparent, true);
                    drawing.Brush = new SolidColorBrush(GetLayerColor(layer));
                    group.Children.Add(drawing);
                }

                return group;
            }

            var drawingVar = TLHelper.CreateOutlinePathDrawing(
                new List<Point>() { new Point(startX, startY), new Point(endX, startY),  new Point(endX,endY), new Point(startX,endY)}, 0, Colors.Transparent, true);
            drawingVar.Brush = new SolidColorBrush(GetLayerColor(layer));
            return drawingVar;
        }
        
        public static void GenerateImage(int argWidth, int argHeight, string path, ILayerStackProvider stack,
            IBoardStackReportSettings argSettings)
        {
            int layerStacksCount = stack.GetLayerStacksCount();
            DrawingGroup group = new DrawingGroup();
            
            // A white rectangle over the whole canvas is added first so it lies beneath every bar.
            var with = TLHelper.CreateOutlinePathDrawing(
                new List<Point>() {new Point(0, 0),new Point(argWidth, 0),  new Point(argWidth,argHeight),new Point(0, argHeight)}, 0, Colors.Transparent, true);
            with.Brush = Brushes.White;
            group.Children.Add(with);//background
            
            int maxLayersCount = 0;
            for (int stackIdx = 0; stackIdx < layerStacksCount; ++stackIdx)
            {
                int layersCount = stack.GetLayerStackInfo(stackIdx).GetLayersCount();
                if (layersCount > maxLayersCount)
                    maxLayersCount = layersCount;
            }
            
            
            // GenerateDrawing runs only for layers that exist, so maxLayersCount and the stack
            // count are then at least one and the divisions hold.
            for (int stackIdx = 0; stackIdx < layerStacksCount; ++stackIdx)
            {
                var layerStackInfo = stack.GetLayerStackInfo(stackIdx);
                int layersCount = layerStackInfo.GetLayersCount();

                for (int layerIdx = 0; layerIdx < layersCount; ++layerIdx)
                {
                    var layerInfo = layerStackInfo.GetLayerInfo(layerIdx);
                    var v7Layer = new PCB.V7_Layer(layerInfo.GetState_Id());
                    // Disabled layers are not drawn but keep their slot, leaving a gap at their
                    // position.
                    if (layerInfo.GetState_Enabled())
                    {
                        var row = GenerateDrawing(v7Layer,
                            argWidth, argHeight, maxLayersCount, layerStacksCount, layerIdx, stackIdx);
                        group.Children.Add(row);
                    }
                }
            }
            TLImageGenerator.SaveDrawingToFile(group, path, argWidth, argHeight);
        }
    }
}
