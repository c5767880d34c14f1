/*
 * A board line that also records the names of the regions on its left and right and an optional
 * shape. Cloning and translation extend BoardLine's so that the shape is cloned and moved along
 * with the endpoints.
 */
using System.Linq;
using System.Runtime.Serialization;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    [DataContract]
    public class SplitLine : BoardLine
    {
        public SplitLine(BoardPoint startPoint, BoardPoint endPoint, ComplexShape shape = null) : base(startPoint, endPoint)
        {
            Shape = shape;
        }

        protected SplitLine(SplitLine other) : base(other)
        {
            LeftRegionName = other.LeftRegionName;
            RightRegionName = other.RightRegionName;
            // The shape is cloned, not shared, so editing the copy leaves the original unchanged.
            Shape = (ComplexShape)other.Shape?.Clone();
        }

        protected override object CloneCore()
        {
            return new SplitLine(this);
        }

        [DataMember]
        public string LeftRegionName { get; set; }
        [DataMember]
        public string RightRegionName { get; set; }
        [DataMember]
        public ComplexShape Shape { get; set; }

        public override void Translate(BoardPoint translation)
        {
            base.Translate(translation);
            // The endpoints are moved in X, Y and Z through the base class, while the shape is
            // moved in X and Y only.
            Shape?.Translate(translation.X, translation.Y);
        }
        public bool IsSimpleLine()
        {
            // A line counts as simple when there is no shape, when the shape has no parts, or when
            // the shape itself reports a simple line.
            return Shape == null || !Shape.Shapes.Any() || Shape.IsSimpleLine();
        }
    }

}
