/*
 * Holds one equipotential-line marker (mesh result, view description, position, color, direction)
 * and draws it into a synthetic mesh as a small flat square made of two triangles.
 * AddPointsToSynthethicMeshItemResultDataModel always writes one square just above Position and,
 * in PDN3D mode, a second one just below. AddPoint2 appends the four corner vertices and two
 * patches that index them. It also appends one scalar per vertex to each value list the target
 * mesh has.
 */
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace PDNAnalyzer.DataModel.Objects
{
    public class EquilineInfoItem
    {
        public IMeshItemResultDataModel MeshItemResult {get;}
        public IEquipotentialLineViewDescription ViewDescription { get; }
        public Vector3D Position { get; }
        public Vector3D Color { get; }
        public Vector3D Direction { get; }

        public EquilineInfoItem(IMeshItemResultDataModel meshItemResult, IEquipotentialLineViewDescription viewDescription, Vector3D position, Vector3D color, Vector3D direction)
        {
            ViewDescription = viewDescription;
            Position = position;
            Color = color;
            MeshItemResult = meshItemResult;
            Direction = direction;
        }

        public void AddPointsToSynthethicMeshItemResultDataModel(ISynthethicMeshItemResultDataModel synthethicMeshItemResult, VisualDisplayMode visualDisplayMode)
        {
           // The upper square sits 0.75 above Position in Z, and its corners are 6 units from
           // Position along X and Y.
           AddPoint2(synthethicMeshItemResult, Position, 0.75, 6);

           if (visualDisplayMode == VisualDisplayMode.PDN3D)
           {
              // Only PDN3D mode gets the mirrored square at Z - 0.75; every other mode draws just
              // the upper one.
              AddPoint2(synthethicMeshItemResult, Position, -0.75, 6);
           }

        }

        private void AddPoint2(IMeshItemBaseResultDataModel synthethicMeshItem, Vector3D point, double zoffset, int size)
        {
            // The patches index from the vertex count taken before appending. With 10 vertices
            // already present, the new corners are 10..13 and the patches are (10,11,12) and
            // (10,12,13).
            var indexStart = synthethicMeshItem.Vertices.Count;
            // The corners go +X, +Y, -X, -Y around the point, a diamond whose two triangles share
            // the diagonal from corner 0 to corner 2.
            synthethicMeshItem.Vertices.Add(new List<double>() { point.X + size, point.Y, point.Z + zoffset });
            synthethicMeshItem.Vertices.Add(new List<double>() { point.X, point.Y + size, point.Z + zoffset });
            synthethicMeshItem.Vertices.Add(new List<double>() { point.X - size, point.Y, point.Z + zoffset });
            synthethicMeshItem.Vertices.Add(new List<double>() { point.X, point.Y - size, point.Z + zoffset });

            synthethicMeshItem.Patches.Add(new List<int>() { indexStart, indexStart + 1, indexStart + 2 });
            synthethicMeshItem.Patches.Add(new List<int>() { indexStart, indexStart + 2, indexStart + 3 });

            // Four values match the four vertices just added, which keeps the value list the same
            // length as Vertices; a null list is skipped.
            if (synthethicMeshItem.Voltage != null)
            {
                synthethicMeshItem.Voltage.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.Voltage.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.Voltage.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.Voltage.Add(ViewDescription.AbsoluteValue);
            }

            // Current density gets the same AbsoluteValue, so the marker shows one constant value
            // in whichever list exists.
            if (synthethicMeshItem.CurrentDensity != null)
            {
                synthethicMeshItem.CurrentDensity.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.CurrentDensity.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.CurrentDensity.Add(ViewDescription.AbsoluteValue);
                synthethicMeshItem.CurrentDensity.Add(ViewDescription.AbsoluteValue);
            }
        }
    }
}
