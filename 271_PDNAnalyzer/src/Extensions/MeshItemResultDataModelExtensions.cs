using System;
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Specification;
using PDNAnalyzer.DataModel.Exporting;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.UI.Helpers;

namespace PDNAnalyzer.Extensions
{
    /// <summary>
    /// Class with extension-methods for IMeshItemResultDataModel.
    /// </summary>
    public static class MeshItemResultDataModelExtensions
    {
        /// <summary>
        /// Calculate max and min currency value of each element in the collection of IMeshItemResultDataModel.
        /// </summary>
        /// <param name="children">Collection of IMeshItemResultDataModel.</param>
        /// <returns>Returns max and min currency value.</returns>
        public static BoundLine GetCurrencyBounds(this IEnumerable<IMeshItemResultDataModel> children)
        {
            // The result starts as a fresh BoundLine and takes in each child's current density
            // bounds; with no children it is returned as constructed.
            var accumulatedBound = new BoundLine();
            foreach (IMeshItemResultDataModel item in children)
            {
                accumulatedBound.AddBoundLine(item.CurrentDensityBounds);
            }
            return accumulatedBound;
        }

        /// <summary>
        /// Calculate max and min voltage value of each element in the collection of IMeshItemResultDataModel.
        /// </summary>
        /// <param name="children">Collection of IMeshItemResultDataModel.</param>
        /// <returns>Returns max and min voltage value.</returns>
        public static BoundLine GetVoltageBounds(this IEnumerable<IMeshItemResultDataModel> children)
        {
            var accumulatedBound = new BoundLine();
            foreach (IMeshItemResultDataModel item in children)
            {
                accumulatedBound.AddBoundLine(item.VoltageBounds);
            }
            return accumulatedBound;
        }

        /// <summary>
        /// Calculate max and min X, Y, Z value of all bounding box in the collection IMeshItemResultDataModel.
        /// </summary>
        /// <param name="children">Collection of IMeshItemResultDataModel.</param>
        /// <returns>Returns BoundingBox.</returns>
        public static BoundingBox GetBounds(this IEnumerable<IMeshItemResultDataModel> children)
        {
            var accumulatedBound = new BoundingBox();
            foreach (IMeshItemResultDataModel item in children)
            {
                accumulatedBound.AddBoundBox(item.BoundingBox);
            }
            return accumulatedBound;
        }

        /// <summary>
        /// Convert IMeshItemResultDataModel object to MeshDto.
        /// </summary>
        /// <param name="currentMeshItem">IMeshItemResultDataModel object.</param>
        /// <param name="meshItems">IMeshItemResultDataModel object collection</param>
        /// <param name="settings">VisualisationSettingsModel.</param>
        /// <param name="boardZCorrection">Board Z correction.</param>
        /// <returns>Returns converted result as MeshDto.</returns>
        public static MeshDto ToMeshDto(this IMeshItemResultDataModel currentMeshItem,
            IMeshItemResultDataModel[] meshItems,
            IPDNADocument document,
            IPDNARepository repository,
            IVisualisationSettings settings,
            double boardZCorrection)
        {
            // Set the range of values for the legend.
            //------
            double minValue, maxValue;

            // The legend range comes from the settings, which see both the whole collection and
            // the current item, so one item can be scaled against all of them.
            settings.GetRangeForMeshItemResult(meshItems, currentMeshItem, repository, document, null, out minValue, out maxValue);
            //------

            return new MeshDto(currentMeshItem, settings, boardZCorrection, minValue, maxValue);
        }
        /// <summary>
        /// Convert IMeshItemResultDataModel object to Exported MeshDto.
        /// </summary>
        /// <param name="currentMeshItem">IMeshItemResultDataModel object.</param>
        /// <param name="settings">VisualisationSettingsModel.</param>
        /// <param name="boardZCorrection">Board Z correction.</param>
        /// <returns>Returns converted result as Exported MeshDto.</returns>
        public static SimulationResultsDto ToExportedMeshDto(this IMeshItemResultDataModel currentMeshItem,
            IVisualisationSettings settings,
            double boardZCorrection)
        {
            return new SimulationResultsDto(currentMeshItem, settings, boardZCorrection);
        }

        /// <summary>
        /// Number of colour strips in the legend; the vertex, patch and colour counts below are all
        /// derived from it.
        /// </summary>
        private const int ColorLegendRectsCount = 50;
        /// <summary>
        /// Get dto for color legend.
        /// </summary>
        /// <param name="meshItems">All mesh items in the document.</param>
        /// <param name="document">PDNADocument.</param>
        /// <returns>Retturns dto for color legend.</returns>
        public static ColorLegendDto ToColorLegendDto(this IMeshItemResultDataModel[] meshItems, IPDNADocument document)
        {
            var model = document.VisualisationSettings;

            var legendDto = new ColorLegendDto
            {
                Name = "ColorLegend",
                Vertices = new List<IList<int>>(),
                Patches = new List<IList<int>>(),
                Texts = new List<TextBlockDto>(),
                Colors = new List<uint>()
            };

            int rects = ColorLegendRectsCount; // Count of color legend rectangles.
            // Each strip boundary has a top and a bottom vertex, so 50 strips need 51 boundaries,
            // or 102 vertices.
            int vertices = (rects + 1) * 2; // Count of color legend vertices.
            // Each strip is drawn as two triangles, so 50 strips give 100 patches.
            int patches = rects * 2; // Count of color legend patches.

            var bounds = GetBounds(document.SimulationResults.MeshResults.Children);

            // The legend spans the full board width, so each strip is one fiftieth of it; a board
            // 5000 mils wide gives strips 100 mils wide.
            double size = (bounds.DimensionX.Max - bounds.DimensionX.Min) / rects; // Width of legend rectangle.
            double minX = bounds.DimensionX.Min;
            // The strip band is two strip widths tall and sits one strip width below the board's
            // lower edge, which leaves room for the captions under it.
            double minY = bounds.DimensionY.Min - (3 * size); // Shift of color legend in mils.
            double shift = 1.0 / rects;

            // Nine value captions mark eight equal intervals.
            int captionCount = 9; // Count of texts of color legend.
            // A board 4000 mils wide gives captions every 500 mils, with the first at minX and the
            // last at the right edge.
            double step = (bounds.DimensionX.Max - bounds.DimensionX.Min) / (captionCount - 1); // Step of caption of color legend in mils.

            uint textColor = GraphicHelper.ToUIntColor(0.0f, 1.0f, 0.0f); //Green

            // In relative mode the captions run from 0 to 100 percent unless a manual range
            // applies below.
            bool legendInPercents = (model.VoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Percent);

            double minValue = 0;
            double maxValue = 100;

            //use manual range for PlaneHeatMap and only manual option
            if (model.MeshKind == MeshKind.VoltageDrop && legendInPercents && model.VoltageVisualScaleType == VisualScaleType.Manual)
            {
                minValue = model.VoltageManualScaleMinValue;
                maxValue = model.VoltageManualScaleMaxValue;
            }

            //use computed range for density and voltage in Volts
            if (!legendInPercents)
                model.GetRange(meshItems, null, out minValue, out maxValue);
            // Get range of values for the legend.
            //------

            double valueStep = (maxValue - minValue) / (captionCount - 1); // Step of values for legend in absolute values.

            // On a log scale the interval is taken in log10 of value plus one, so a zero minimum
            // stays finite; for 0 to 999 each step is 3/8.
            if (model.UseLogScale && model.MeshKind == MeshKind.CurrentDensity)
            {
                valueStep = (Math.Log10(maxValue + 1) - Math.Log10(minValue + 1)) / (captionCount - 1);
            }

            for (int i = 0; i < vertices; i++) // Calculation of vertices of color legend.
            {
                // Both vertices of a pair share one x value: i/2 picks the boundary, and the odd
                // index moves the second vertex to the bottom edge.
                double x = minX + (((i / 2) + 0) * size);
                double y = minY + (2 * size);
                double z = 0;

                if (i % 2 == 1) { y = minY; }

                List<int> vertex = new List<int>
                {
                    MathHelper.ConvertMilToCoord(x + model.XOffsetMils),
                    MathHelper.ConvertMilToCoord(y + model.YOffsetMils),
                    MathHelper.ConvertMilToCoord(z),
                };
                legendDto.Vertices.Add(vertex);
            }

            for (int i = 0; i < patches; i++) // Calculation of patches of color legend.
            {
                // Consecutive triples over the alternating top/bottom vertices form the two
                // triangles of each strip.
                var patch = new List<int> { i, i + 1, i + 2 };
                legendDto.Patches.Add(patch);
            }

            for (int i = 0; i < vertices; i++) // Calculation of colors of color legend.
            {
                // Both vertices of a boundary get the same colour index from 0 to 1, so the colour
                // changes across strips but not from top to bottom.
                float value = (float)(shift * (i / 2));

                float r = 0, g = 0, b = 0;

                MathHelper.CalculateColorRgbFromIndex(value, ref r, ref g, ref b);

                uint color = GraphicHelper.ToUIntColor(r, g, b);
                legendDto.Colors.Add(color);
            }

            for (int i = 0; i < captionCount; i++) // Calculation of captions of color legend.
            {
                // Captions sit one strip width below the colour band, evenly spaced across the
                // board width.
                double x = minX + (i * step);
                double y = minY - size;
                double z = 0;
                double angle = 0;

                //calculate value
                double value = minValue + (i * valueStep);

                if (model.MeshKind == MeshKind.CurrentDensity)
                {
                    if (model.UseLogScale)
                    {
                        // This reverses the log spacing: caption i shows 10 raised to the log
                        // position, minus one, which matches the interval computed above.
                        value = Math.Log10(minValue + 1) + (i * valueStep);
                        value = Math.Pow(10, value) - 1;
                    }

                    // Only absolute density values are converted to the chosen display unit;
                    // percentages are left as they are.
                    if (!legendInPercents)
                        value = DensityValueHelper.ConvertDensityFromSystemToDisplay(value, model.CurrentDensityUnit);
                }

                //and convert to string in proper format
                string caption;
                // Percent captions are rounded to two decimals; absolute values use the
                // engineering string formatter.
                if (legendInPercents)
                {
                    //Round percen values
                    double rounded = Math.Round(value * 100) * 0.01;
                    caption = rounded.ToString();
                }
                else
                    caption = StringHelper.DoubleToEngineerString(value, legendInPercents ? 1 : 3);

                TextBlockDto textDto = new TextBlockDto
                {
                    Color = textColor,
                    X = MathHelper.ConvertMilToCoord(x + model.XOffsetMils),
                    Y = MathHelper.ConvertMilToCoord(y + model.YOffsetMils),
                    Z = MathHelper.ConvertMilToCoord(z),
                    Size = MathHelper.ConvertMilToCoord(size),
                    Text = caption,
                    Font = "Arial",
                    Rotation = angle
                };
                legendDto.Texts.Add(textDto);
            }

            {
                //Add Units string to color legend

                string unitText = "V";
                if (model.MeshKind == MeshKind.CurrentDensity)
                    unitText = DensityValueHelper.GetDisplayUnits(model.CurrentDensityUnit);

                // Percent mode overrides both the volt and the density unit label.
                if (legendInPercents)
                    unitText = "%";

                TextBlockDto textDto = new TextBlockDto()
                {
                    Color = textColor,
                    X = MathHelper.ConvertMilToCoord(bounds.DimensionX.Max + size + model.XOffsetMils),
                    Y = MathHelper.ConvertMilToCoord(minY + (size / 2.0) + model.YOffsetMils),
                    Z = MathHelper.ConvertMilToCoord(0),
                    Size = MathHelper.ConvertMilToCoord(size),
                    Text = unitText,
                    Font = "Arial",
                    Rotation = 0
                };
                legendDto.Texts.Add(textDto);
            }

            return legendDto;
        }

        /// <summary>
        /// Find an element in children collection which has the maximum vertex of current density.
        /// </summary>
        /// <param name="children">Children collection.</param>
        /// <param name="vertexIndex">Index of vertex in the returned element.</param>
        /// <returns>Returns a child element</returns>
        public static IMeshItemResultDataModel FindChildWithMaxCurrentDensity(this IEnumerable<IMeshItemResultDataModel> children, out int vertexIndex)
        {
            // Starts below any real value, so the first density that is read always becomes the
            // maximum.
            double maxAmpere = Double.MinValue;
            vertexIndex = -1;
            IMeshItemResultDataModel resultElement = null;

            foreach (IMeshItemResultDataModel item in children)
            {
                // Items whose upper bound is below the current best are skipped without scanning
                // their vertices; this relies on CurrentDensityBounds matching the per-vertex
                // data.
                if (item.CurrentDensityBounds.Max < maxAmpere)
                {
                    continue;
                }

                int height = -1;
                foreach (double currentDentisty in ((IMeshItemBaseResultDataModel)item).CurrentDensity)
                {
                    height++;
                    // Only a strictly larger value replaces the best, so on a tie the earliest
                    // vertex and item are kept.
                    if (maxAmpere >= currentDentisty)
                    {
                        continue;
                    }

                    maxAmpere = currentDentisty;
                    vertexIndex = height;
                    resultElement = item;
                }
            }

            // Null is returned, with vertexIndex -1, when the collection is empty or has no
            // densities.
            return resultElement;
        }
    }
}
