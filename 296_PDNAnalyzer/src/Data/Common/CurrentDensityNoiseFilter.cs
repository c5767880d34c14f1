/*
 * Builds two per-vertex tables of current density when constructed. One holds the original values
 * and one the replacement values for vertices flagged as abnormal peaks, covering only 2D layer
 * children that have such peaks. Apply then writes one table or the other back into each child's
 * CurrentDensity array and resets that child's density bounds. The filterImplemented flag records
 * which table is currently applied.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public class CurrentDensityNoiseFilter
    {
        #region Consts

        // in InHoleCriteria*100 % of edge must lie upon hole to considered as hole's border and skipped
        private const double InHoleCriteria = 0.5;

        #endregion

        #region Variables

        /// <summary>
        /// False means the children hold their original values. The constructor writes nothing into
        /// them, so this starting value matches their state at construction.
        /// </summary>
        private bool filterImplemented;

        /// <summary>
        /// Maps each affected layer child to a table of vertex index and density value, captured at
        /// construction time.
        /// </summary>
        private Dictionary<JsonResultChild, Dictionary<int, double>> originalValues;

        private Dictionary<JsonResultChild, Dictionary<int, double>> filteredValues;
        #endregion

        #region Constructor

        /// <summary>
        /// Both tables receive the same children and vertex keys. A later Apply can therefore swap
        /// every changed vertex back and forth exactly.
        /// </summary>
        public CurrentDensityNoiseFilter(SimulateResult simulateResult)
        {
            filterImplemented = false;

            originalValues = new Dictionary<JsonResultChild, Dictionary<int, double>>();
            filteredValues = new Dictionary<JsonResultChild, Dictionary<int, double>>();

            foreach (var jsonChild in simulateResult.JsonResult.Children)
            {
                if (!jsonChild.IsLayer2D())
                {
                    continue;
                }

                // The keys of peaks are vertex indices into CurrentDensity, and the values are the
                // replacement densities. Layers with no peaks get no entry at all and are never
                // touched by Apply.
                var peaks = jsonChild.FindAbnormalPeaks();
                if (peaks.Count == 0)
                {
                    continue;
                }

                var filteredByVertex = new Dictionary<int, double>(peaks.Count);
                filteredValues.Add(jsonChild, filteredByVertex);

                var originalByVertex = new Dictionary<int, double>(peaks.Count);
                originalValues.Add(jsonChild, originalByVertex);
                foreach (var vertexIndex in peaks.Keys)
                {
                    // The original value is read now. Apply(false) restores this construction-time
                    // value even if CurrentDensity changes in between.
                    originalByVertex.Add(vertexIndex, jsonChild.CurrentDensity[vertexIndex]);

                    double filteredDensity = peaks[vertexIndex];

                    filteredByVertex.Add(vertexIndex, filteredDensity);
                }
            }
        }
        #endregion

        private CsvViaResultItem FindHoleForVertex(RegularNet<CsvViaResultItem> viasRegularNet, double x, double y, double z)
        {
            var vias = viasRegularNet.GetObjectsForPoint(x, y, z, 1);
            foreach (var via in vias)
            {
                double dx = x - via.ObjectPosition.CenterXInMils;
                double dy = y - via.ObjectPosition.CenterYInMils;

                bool vertexIsInsideHole = via.ObjectPosition.RadiusSqrInMils * InHoleCriteria < dx * dx + dy * dy;
                if (!vertexIsInsideHole)
                {
                    return via; 
                }
            }

            return null;
        }
        #region Filter actions

        public void Apply(bool enableFilter)
        {
            // Repeated calls with the same flag return without doing anything. Apply(false) before
            // any Apply(true) therefore has no effect.
            if (filterImplemented == enableFilter)
            {
                return;
            }

            var valuesToApply = enableFilter ? filteredValues : originalValues;

            foreach (JsonResultChild jsonChild in valuesToApply.Keys)
            {
                var layerValues = valuesToApply[jsonChild];

                foreach (int vertexId in layerValues.Keys)
                {
                    jsonChild.CurrentDensity[vertexId] = layerValues[vertexId];
                }

                // Runs once per changed child after its values are written, so the child's density
                // range reflects the values now applied.
                jsonChild.ResetCurrentDensityBounds();
            }

            filterImplemented = enableFilter;
        }

        #endregion
    }
}
