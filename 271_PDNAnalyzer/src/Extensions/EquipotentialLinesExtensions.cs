/*
 * Builds the text overlay for equipotential lines. From an array of line descriptions it produces
 * one ColorLegendDto whose only geometry is a placeholder triangle. Its content is one text block
 * per line, giving the line's value, color, position and rotation. Each label is shifted from the
 * line's anchor using the document's visualisation settings and the board Z correction, and in 2D
 * mode the layer's 2D height.
 */
using PDNAnalyzer.Contracts.Core.Helpers.Services;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Extensions
{
    public static class EquipotentialLinesExtensions
    {
        /// <summary>
        /// Null and empty input both yield null rather than an empty legend, so callers must handle
        /// a missing result.
        /// </summary>
        public static ColorLegendDto ToJsonColorLegend(this EquilineInfoItem[] items, IPDNADocument document)
        {
            if (items == null)
            {
                return null;
            }

            if (!items.Any())
            {
                return null;
            }

            IVisualisationSettings visSettings = document.VisualisationSettings;
            // All three vertices sit at the origin, so the single patch is a zero-area triangle
            // with black vertex colors; the labels are carried in Texts.
            ColorLegendDto result = new ColorLegendDto()
            {
                Name = "EquipotentialLinesInfo",
                Vertices = new List<IList<int>>()
                {
                    new List<int>() { 0, 0, 0 }, // 0
                    new List<int>() { 0, 0, 0 }, // 1
                    new List<int>() { 0, 0, 0 }, // 2
                },
                Patches = new List<IList<int>>()
                {
                    new List<int>() { 0, 1, 2 }, // 0
                },
                Texts = new List<TextBlockDto>(),
                Colors = new List<uint>() { 0x00, 0x00, 0x00 },
            };

            double boardZCorrection = visSettings.CalculateBoardZCorrection(document.SimulationResults.Layers);

            foreach (EquilineInfoItem equilineInfoItem in items)
            {
                ILayerDataModel layerInfo = equilineInfoItem.MeshItemResult.LayerInfo;

                TextBlockDto block = new TextBlockDto
                {
                    Color = GraphicHelper.ToUIntColor((float)equilineInfoItem.Color.X, (float)equilineInfoItem.Color.Y, (float)equilineInfoItem.Color.Z)
                };
                Vector3D normalizedDir = equilineInfoItem.Direction.Normalized();

                // Flipping both X and Y keeps the direction in the right half-plane. The rotation
                // computed below then stays between -90 and 90 degrees, so the text is not upside
                // down; a direction of (-1, 0) becomes (1, 0), i.e. 0 degrees.
                if (normalizedDir.X < 0)
                {
                    normalizedDir = Vector3D.Vec3Create(-normalizedDir.X, -normalizedDir.Y, normalizedDir.Z);
                }

                Vector3D normal = normalizedDir.OrthogonalInXY();
                const int shift = 6; // маштабируется в зум
                const double textShift = 20;
                // textShift is scaled down to 0.5 in percent mode and up to 1.5 otherwise before
                // the label is pushed back along the line.
                double percentOrAbsoluteValueZoomCorrect = visSettings.VoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Percent ? 0.5d : 1.5d;

                // The label is moved shift mils against the perpendicular and textShift times the
                // mode factor back along the line, plus the display offset. For direction (1, 0)
                // in percent mode the step along the line is 20 * 0.5 = 10 mils toward -X.
                block.X = MathHelper.ConvertMilToCoord(equilineInfoItem.Position.X + visSettings.XOffsetMils - normal.X * shift - normalizedDir.X * textShift * percentOrAbsoluteValueZoomCorrect);
                block.Y = MathHelper.ConvertMilToCoord(equilineInfoItem.Position.Y + visSettings.YOffsetMils - normal.Y * shift - normalizedDir.Y * textShift * percentOrAbsoluteValueZoomCorrect);
                block.Z = MathHelper.ConvertMilToCoord(boardZCorrection - equilineInfoItem.Position.Z - 0.25 + Consts.Graphic.ZCorrectionFor3DOverlayMode);

                // In 2D display the board-based Z is replaced by the layer's Z2D, lowered by a
                // quarter of the minimum interlayer distance; without layer info the 3D value is
                // kept.
                if (visSettings.VisualDisplayMode == VisualDisplayMode.PDN2D && layerInfo != null)
                {
                    block.Z = MathHelper.ConvertMsToCoord(layerInfo.Z2D - 0.25 * visSettings.MinimumInterlayerDistance + Consts.Graphic.ZCorrectionFor2DOverlayMode);
                }

                block.Size = MathHelper.ConvertMilToCoord(textShift);
                block.Text = GetLineDescriptionText(equilineInfoItem.ViewDescription);
                block.Font = "Arial";
                // Degrees from atan2: a direction of (0.6, 0.8) gives about 53.13.
                block.Rotation = Math.Atan2(normalizedDir.Y, normalizedDir.X) * 180 / Math.PI;
                result.Texts.Add(block);
            }

            return result;
        }

        /// <summary>
        /// Any display mode other than Percent, including unknown values, falls back to the
        /// absolute voltage in engineering notation with a V suffix.
        /// </summary>
        private static string GetLineDescriptionText(IEquipotentialLineViewDescription viewDescription)
        {
            switch (viewDescription.DisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute:
                    return StringHelper.DoubleToEngineerString(viewDescription.AbsoluteValue, 4) + "V";
                case VoltageHeatmapDisplayMode.Percent:
                    return viewDescription.PercentValue.ToString() + "%";
                default:
                    return StringHelper.DoubleToEngineerString(viewDescription.AbsoluteValue, 4) + "V";
            }
        }
    }
}
