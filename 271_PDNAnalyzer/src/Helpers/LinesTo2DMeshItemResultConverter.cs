/*
 * Turns 3D line segments into a mesh result. Each segment becomes a rounded strip outline through
 * Line3DHelper. The original child's contours clip and triangulate these outlines into a mesh,
 * optional copies at extra Z offsets are collected, and the mesh is wrapped as a result based on
 * the original.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.DataModel.Results;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Helpers
{
    public static class LinesTo2DMeshItemResultConverter
    {
        private const double LineWidth = 2;
        private const double LineHeightAboveLayer = 0.1;
        public static ISynthethicMeshItemResultDataModel Convert(IMeshItemResultDataModel originalChild,
            IVisualisationSettings settings, List<Line3D> eqlines,
            params double[] copiesAdditionalZ)
        {
            // Null or empty input returns null instead of an empty mesh.
            if (eqlines == null) return null;
            if (eqlines.Count == 0) return null;

            Mesh mesh = new Mesh();
            List<IList<Vector3D>> lines2d = new List<IList<Vector3D>>(eqlines.Count);
            lines2d.AddRange(
                eqlines.Select(eqline => Helpers.Line3DHelper.Create(eqline, LineWidth))
            );
            ((MeshItemResultDataModel)originalChild).Contours.ClipAndTriangulateLines(lines2d, eqlines[0].PointA.Z, LineHeightAboveLayer,
                true,
                settings.VisualDisplayMode == VisualDisplayMode.PDN3D, mesh);


            if (copiesAdditionalZ != null && copiesAdditionalZ.Length > 0)
            {
                Mesh meshcopies = new Mesh();
                // pz holds the offset already applied, so each step moves by the difference. With
                // {0.5, 2}, the mesh moves 0.5 and is added, then moves 1.5 more and is added
                // again.
                double pz = 0;
                for (int i = 0; i < copiesAdditionalZ.Length; i++)
                {
                    mesh.TranslateByZ(copiesAdditionalZ[i] - pz);
                    pz = copiesAdditionalZ[i];
                    meshcopies.Add(mesh);
                }
                mesh = meshcopies;
            }

            var child = mesh.ToMeshItemResultDataModel(originalChild);
            child.AdditionalZOffset = 1;
            return child;
        }
    }
}
