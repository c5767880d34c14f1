/*
 * Models a graphical object whose geometry is a list of segments, each a TCoordRect read as end
 * points (x1,y1) and (x2,y2), plus a stored orientation. The bounding box and center are derived
 * from the segments on each call. Rotation rewrites every end point about a center and then
 * updates the orientation. Setting the orientation directly rotates the segments by the step from
 * the old value to the new one. Mirroring rewrites the end points and leaves the orientation
 * alone.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;
using Basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchLineView : SchGraphicalObject, ISch_LineView
    {
        private SchDataLineView DataObject { get; }

        public SchLineView(SchDataLineView dataObject) : base(dataObject)
        {
            // A null argument falls back to the base container's record; the `as` cast gives null
            // if that record is not a line view.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataLineView;
        }

        public static SchLineView Create(SchDataLineView dataObject)
        {
            var result = new SchLineView(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataLineView);
        }

        // method
        public override TObjectId GetState_ObjectId() => TObjectId.eLineView;

        // property
        public int GetState_LinesCount() => DataObject.Lines.Count;

        // method
        public TCoordRect GetState_Line(int index) => DataObject.Lines[index];

        // property
        public void SetState_Lines(List<TCoordRect> lines) => DataObject.Lines = lines;

        // method
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // The box starts from the DefaultMaxMinRect sentinel. Segments equal to the sentinel
            // are skipped, so an empty list returns the sentinel unchanged.
            var boundingRect = RtSchematicExt.DefaultMaxMinRect;
            DataObject.Lines.ForEach(line =>
            {
                if (!GeometryUtils.RectangleEqualRectangle(line, RtSchematicExt.DefaultMaxMinRect))
                {
                    boundingRect = GeometryUtils.EnclosingRectangle(line, boundingRect);
                }
            });
            return boundingRect;
        }

        public override TLocation GetState_CenterLocation()
        {
            var boundingRect = GetState_OwnBoundingRectangle();
            // The center is the mean of the box's left and right edges and of its top and bottom
            // edges.
            return new TLocation { X = GeometryUtils.CoordMean(boundingRect.Left, boundingRect.Right), Y = GeometryUtils.CoordMean(boundingRect.Top, boundingRect.Bottom) };
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);

            // The segments are rotated first, and then the stored orientation is turned by the
            // same step so the two stay consistent.
            RotateModel(centerLocation, rotateBy);
            var currentOrientation = DataObject.Orientation;
            DataObject.Orientation = currentOrientation.RotateLeft(rotateBy);
        }

        public void RotateModel(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // Each end point is rotated on its own, and the whole list is replaced by a new list
            // of rotated segments.
            var newLines = new List<TCoordRect>();
            DataObject.Lines.ForEach(line =>
            {
                var corner1 = GeometryUtils.RotateLocation(centerLocation, rotateBy, new TLocation { X = line.x1, Y = line.y1 });
                var corner2 = GeometryUtils.RotateLocation(centerLocation, rotateBy, new TLocation { X = line.x2, Y = line.y2 });
                newLines.Add(new TCoordRect
                {
                    x1 = corner1.X,
                    y1 = corner1.Y,
                    x2 = corner2.X,
                    y2 = corner2.Y
                });
            });
            DataObject.Lines = newLines;
        }

        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);

            var newLines = new List<TCoordRect>();
            DataObject.Lines.ForEach(line =>
            {
                var corner1 = GeometryUtils.MirrorCoords(axisLocation, new TLocation { X = line.x1, Y = line.y1 });
                var corner2 = GeometryUtils.MirrorCoords(axisLocation, new TLocation { X = line.x2, Y = line.y2 });
                newLines.Add(new TCoordRect
                {
                    x1 = corner1.X,
                    y1 = corner1.Y,
                    x2 = corner2.X,
                    y2 = corner2.Y
                });
            });
            DataObject.Lines = newLines;
        }

        // property
        public void SetState_Orientation(TRotationBy90 value)
        {
            var oldValue = DataObject.Orientation;
            if (oldValue == value)
            {
                return;
            }
            // Equal values return early, so nothing is rotated. Otherwise the segments are rotated
            // about the current center by value.RotateRight(oldValue), the step from the old
            // orientation to the new one, before the new value is stored.
            RotateModel(GetState_CenterLocation(), value.RotateRight(oldValue));
            DataObject.Orientation = value;
        }

        // property
        public TRotationBy90 GetState_Orientation() => DataObject.Orientation;
    }
}
