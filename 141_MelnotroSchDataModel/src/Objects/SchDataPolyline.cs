/*
 * Models an open polyline as a polygon that also has start and end line shapes and a shape size.
 * Its location is read from its first vertex rather than from a stored point. SetDefault runs the
 * polygon defaults and then overrides the line width and colour, and CopyFieldsTo chains the
 * polygon copy before adding the shape fields.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPolyline : SchDataPolygon, ISchDataPolyline
    {
        private TLineShape endLineShape;

        private TSize lineShapeSize;

        private TLineShape startLineShape;

        public SchDataPolyline(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// The location is the first vertex, since vertex indices start at 1. An empty list yields
        /// a default TLocation instead of an out-of-range read.
        /// </summary>
        public override TLocation GetLocation()
        {
            var vertices = GetVertices();
            if (vertices.Count() <= 0)
            {
                return new TLocation();
            }

            return vertices.GetLocation(1);
        }

        public TLineShape GetEndLineShape() => endLineShape;

        public TSize GetLineShapeSize() => lineShapeSize;

        public TLineShape GetStartLineShape() => startLineShape;

        public void SetEndLineShape(TLineShape argValue)
        {
            endLineShape = argValue;
        }

        public void SetLineShapeSize(TSize argValue)
        {
            lineShapeSize = argValue;
        }

        public void SetStartLineShape(TLineShape argValue)
        {
            startLineShape = argValue;
        }

        /// <summary>
        /// Polygon attributes are copied first; the shape fields are added only when the target is
        /// also a polyline.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            if (argDataObject is not ISchDataPolyline polyline)
            {
                return;
            }

            polyline.SetStartLineShape(startLineShape);
            polyline.SetEndLineShape(endLineShape);
            polyline.SetLineShapeSize(lineShapeSize);
        }

        /// <summary>
        /// The order matters: base sets the line width to eLarge, and the SetLineWidth call below
        /// then replaces it with eSmall. With no line shapes by default, lineShapeSize starts at
        /// eZeroSize.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            startLineShape = TLineShape.eLineShapeNone;
            endLineShape = TLineShape.eLineShapeNone;
            lineShapeSize = TSize.eZeroSize;
            SetLineWidth(TSize.eSmall);
            SetColor(SchDataColorPreferences.Instance.GetPolyline());
        }
    }
}
