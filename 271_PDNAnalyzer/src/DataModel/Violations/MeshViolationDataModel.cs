/*
 * A violation located on a mesh region. The constructor stores the violation type, the contours,
 * the measured value and the owning mesh item, then takes the layer name from that item. X and Y
 * are computed once, as the centre of the contours' 2D bounds. IsMeshViolation always returns
 * true.
 */
namespace PDNAnalyzer.DataModel.Violations
{
    using DataModel.Primitives;

    using Contracts.DataModel;
    using Contracts.DataModel.Enums;
    using Contracts.DataModel.Interfaces.Violations;

    public class MeshViolationDataModel : IViolationDataModel
    {
        public MeshViolationDataModel(ViolationType violationType, MeshContours meshContours, double value, IMeshItemResultDataModel ownerMeshItem)
        {
            this.MeshContours = meshContours;
            this.Value = value;
            this.ViolationType = violationType;

            this.OwnerMeshItem = ownerMeshItem;
            // Uses the layer info's name and falls back to the ODB layer name when LayerInfo or
            // its Name is null. ownerMeshItem itself must be non-null.
            this.LayerName = ownerMeshItem.LayerInfo?.Name ?? ownerMeshItem.LayerOdbName;

            // Must run after MeshContours is assigned, because it reads the contour bounds.
            this.CalculateCoordinates();
        }

        public MeshContours MeshContours { get; }

        public ViolationType ViolationType { get; }

        public bool IsMeshViolation => true;

        public IMeshItemResultDataModel OwnerMeshItem { get; }

        public double Value { get; }

        public string LayerName { get; }

        public double X { get; private set; }

        public double Y { get; private set; }

        private void CalculateCoordinates()
        {
            var minX = this.MeshContours.Bounds2D.MinX;
            var minY = this.MeshContours.Bounds2D.MinY;
            var maxX = this.MeshContours.Bounds2D.MaxX;
            var maxY = this.MeshContours.Bounds2D.MaxY;

            // Midpoint of the bounds. For example, MinX 10 and MaxX 30 give 30 - (20 / 2) = 20.
            this.X = maxX - ((maxX - minX) / 2);
            this.Y = maxY - ((maxY - minY) / 2);
        }
    }
}
