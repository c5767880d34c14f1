/*
 * Turns equipotential lines into a flat ribbon mesh for one result child. Each line becomes a
 * 2-mil-wide contour, which the original child's contours clip and triangulate, and the result can
 * be stacked at extra Z heights.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Source_Code.EquipotentialLines.Utils
{
    public static class LinesTo2DJsonResultChild
    {
        private const double LineWidth = 2; // Mils
        private const double LineHeightAboveLayer = 0.1; // Mils

        public static JsonResultChildSynthetic Convert(JsonResultChild originalChild, VisualisationSettings settings, List<Line3D> eqlines, params double[] copiesAdditionalZ)
        {
            if (eqlines == null)
                return null;
            if (eqlines.Count == 0)
                return null;
            eqlines.Count();
            Mesh unified = new Mesh();
            Mesh current = new Mesh();
            List<IList<Vector3D>> exterior = new List<IList<Vector3D>>(eqlines.Count);
            foreach(var line in eqlines)
            {
                exterior.Add(
                    LineContours.Create(line, LineWidth)
                    );
            }
            // Every ribbon sits at the Z of the first line's PointA, raised by
            // LineHeightAboveLayer. PDN3D mode is passed as a flag.
            originalChild.Contours.ClipAndTriangulateLines(
                exterior,
                eqlines[0].PointA.Z,
                LineHeightAboveLayer, true, settings.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D,
                    unified);
            if (copiesAdditionalZ != null && copiesAdditionalZ.Length > 0)
            {
                Mesh multiply = new Mesh();
                double prev = 0;
                // The offsets are cumulative, since each step moves by the difference from the
                // previous height. For copies {2, 5} the mesh moves by 2 and is added, then moves
                // by 3 and is added again.
                foreach (double newZ in copiesAdditionalZ)
                {
                    unified.TranslateByZ(newZ - prev);
                    prev = newZ;
                    multiply.Add(unified);
                }
                unified = multiply;
            }
            var json = unified.ToJsonResultChild(originalChild);
            json.AdditionalZOffset = 1.0;
            return json;
        }

    }
}
