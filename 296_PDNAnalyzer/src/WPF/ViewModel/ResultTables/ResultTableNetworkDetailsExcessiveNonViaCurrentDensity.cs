/*
 * Builds a table with one row per ground or power net, reporting the worst current-density
 * violation on that net's non-synthetic layers. For each layer the constructor calls
 * FindChildWithMaxCurrentDensity to get the result child and vertex with the highest density. It
 * compares that peak with the internal-layer or surface-layer limit from the conductor settings
 * and keeps the layer with the most negative margin. A net with no layer over its limit produces
 * no row. CoordsStr turns the chosen vertex position into the displayed location.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Resources.Localizations;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Line;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Text;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Class for Result Table - Excessive Non-Via Current Density
    /// </summary>
    public class ResultTableNetworkDetailsExcessiveNonViaCurrentDensity : ResultTable
    {
        /// <summary>
        /// The column order set here must match the six values passed to AddObjectsLine at the end
        /// of the net loop.
        /// </summary>
        public ResultTableNetworkDetailsExcessiveNonViaCurrentDensity(SimulatorManager simulator, NetworkModel network, string tableId) : base(simulator, tableId)
        {
            var line = new List<string>();
            line.Add("Net");
            line.Add("Layer");
            line.Add("Location");
            line.Add("Max Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")");
            line.Add("Actual Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")");
            line.Add("Margin (%)");
            Header = new Line(line.ToArray());

            // combine power and ground nets
            var nets = new List<NetObject>();
            // Ground nets are added first, so their rows come before the power-net rows.
            nets.AddRange(network.GroundNets);
            nets.AddRange(network.PowerNets);

            foreach (var net in nets)
            {
                LayerObject maxCurrentDensityLayer = null;
                // Starting at Double.MaxValue means the first layer that passes the filters is
                // always taken. After that, this holds the smallest margin seen so far.
                double valueForSorting = Double.MaxValue;
                double maxCurrentDensityX = 0;
                double maxCurrentDensityY = 0;
                double maxCurrentDensityLimit = 0;
                double maxCurrentDensity = 0;
                foreach (LayerObject layer in simulator.Layers) // syntheticLayers are not analyzed because a measuring point is included into a tree twice if it overlaps with a physical shape
                {
                    if (layer.IsSynthetic)
                    {
                        continue;
                    }

                    var children = simulator.SimulateResult.JsonResult.GetAllChildren(net, layer);

                    // vertexIndex is the position of the peak within child.CurrentDensity. It
                    // stays -1 when child is null.
                    var child = FindChildWithMaxCurrentDensity(children, out var vertexIndex);

                    if (child == null)
                    {
                        continue;
                    }

                    // Layers counted as internal use the internal-layer limit, and all other
                    // layers use the surface-layer limit.
                    var limit = child.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                    // A limit under 1e-12 is treated as unset, and a limit at or above the peak
                    // means no violation; in both cases the layer is skipped. Only layers whose
                    // peak exceeds the limit can be chosen, so thisMargin is always negative.
                    if (limit < 1e-12 || limit >= child.CurrentDensityBounds.Max) // meaning not used that resource
                    {
                        continue;
                    }

                    // Example: a limit of 10 and a peak of 15 give (10 - 15) / 10 = -0.5.
                    double thisMargin = (limit - child.CurrentDensityBounds.Max) / limit;
                    
                    // negative margin is in any case bigger than positive 
                    if (valueForSorting < thisMargin)
                    {
                        // A layer is replaced only by one with an equal or smaller margin. With a
                        // limit of 10 and peak of 15 (-0.5) against a limit of 20 and peak of 25
                        // (-0.25), the first layer stays. On an exact tie the later layer wins.
                        continue;
                    }

                    // maxCurrentDensity receives the layer limit and maxCurrentDensityLimit
                    // receives the measured peak, which is the order the Max and Actual columns
                    // expect.
                    maxCurrentDensity = limit;
                    maxCurrentDensityLimit = child.CurrentDensityBounds.Max;

                    maxCurrentDensityLayer = layer;
                    valueForSorting = thisMargin;
                    // The index that located the peak in CurrentDensity also selects the vertex,
                    // whose first two entries are used as X and Y.
                    maxCurrentDensityX = child.Vertices[vertexIndex][0];
                    maxCurrentDensityY = child.Vertices[vertexIndex][1];
                }

                // Null means no layer of this net exceeded its limit, so the net gets no row.
                if (maxCurrentDensityLayer == null)
                {
                    continue;
                }

                AddObjectsLine(
                    net.Name,
                    maxCurrentDensityLayer.DisplayedName,
                    new Item(CoordsStr(simulator, maxCurrentDensityX, maxCurrentDensityY)),
                    simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(maxCurrentDensity).DoubleToEngineerString(DefaultSignificantCount),
                    simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(maxCurrentDensityLimit).DoubleToEngineerString(DefaultSignificantCount),
                    PrepareMarginInPercent(maxCurrentDensity, maxCurrentDensityLimit)
                );
            }
        }

        /// <summary>
        /// Preparation of coords string
        /// </summary>
        private string CoordsStr(SimulatorManager simulator, double x, double y)
        {
            // Both coordinates are treated as mils and converted to display units. The int cast
            // truncates each toward zero, so 12.9 shows as 12, and the two are joined as "x : y".
            return $"{(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(x)} : {(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(y)}";
        }
        
        /// <summary>
        /// Scans every density value of every child and returns the child holding the overall
        /// maximum, with that value's position in vertexIndex. The strict comparison keeps the
        /// first occurrence of a tied maximum. For an empty list, or children whose CurrentDensity
        /// is empty, it returns null and vertexIndex stays -1.
        /// </summary>
        private JsonResultChild FindChildWithMaxCurrentDensity(List<JsonResultChild> children, out int vertexIndex)
        {
            // double.MinValue lets the first density value of the first scanned child become the
            // initial best.
            double valueForSorting = double.MinValue;
            vertexIndex = -1;
            JsonResultChild result = null;
            foreach (var child in children)
            {
                // A child whose bound maximum is below the best value so far cannot beat it, so it
                // is skipped. This shortcut is valid only while Bounds.Max is at least every entry
                // of CurrentDensity.
                if (child.CurrentDensityBounds.Max < valueForSorting)
                {
                    continue;
                }

                int idx = -1;
                foreach (var thisCurrentDensity in child.CurrentDensity)
                {
                    idx++;
                    if (valueForSorting < thisCurrentDensity)
                    {
                        valueForSorting = thisCurrentDensity;
                        vertexIndex = idx;
                        result = child;
                    }
                }
            }

            return result;
        }
    }
}
