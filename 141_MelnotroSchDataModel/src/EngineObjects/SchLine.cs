/*
 * Exposes a stored line record as a schematic graphical object that runs from the record's
 * location to its corner point, with a line width and a line style. Every getter and setter
 * forwards to the data object, so the data object alone holds the state. Create must run Init
 * after construction so that defaults are applied once the data object is in place. Parameter
 * loading and hashing share the same four keys, "Corner.X", "Corner.Y", "LineWidth" and
 * "LineStyle". Rotation, mirroring and the bounding box all work on both the location and the
 * corner.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.DotNetSupport;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;
using Basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchLine : SchGraphicalObject, ISch_Line
    {
        private SchDataLine DataObject { get; }

        protected SchLine(SchDataLine dataObject) : base(dataObject)
        {
            // A null argument falls back to the record held by the base container; the `as` cast
            // leaves DataObject null if that record is not a line.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataLine;
        }

        public static SchLine Create(SchDataLine dataObject)
        {
            // The constructor is protected, so outside callers get a line only through Create,
            // which runs the virtual Init after the constructor has set DataObject.
            var result = new SchLine(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataLine);
        }

        protected override void Init()
        {
            base.Init();

            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit `|` runs every Process call even after one returns true.
            // Corner.Y runs after Corner.X and reads the X it just wrote: with corner (10,20) and
            // X=5, Y=7, the corner goes to (5,20) and then to (5,7).
            return base.SetFromParameters(parameters) |
                   ParameterUtils.Process(parameters, "Corner.X", (int v) => DataObject.SetCorner(new TLocation { X = v, Y = DataObject.GetCorner().Y })) |
                   ParameterUtils.Process(parameters, "Corner.Y", (int v) => DataObject.SetCorner(new TLocation { X = DataObject.GetCorner().X, Y = v })) |
                   ParameterUtils.Process(parameters, "LineWidth", (int v) => DataObject.SetLineWidth((TSize)v)) |
                   ParameterUtils.Process(parameters, "LineStyle", (int v) => DataObject.SetLineStyle((TLineStyle)v));
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);

            // These are the same keys that SetFromParameters reads, with the width and style
            // stored as ints.
            this.AddFieldToHash(parameters, "LineWidth", (int)DataObject.GetLineWidth());
            this.AddFieldToHash(parameters, "LineStyle", (int)DataObject.GetLineStyle());
            this.AddFieldToHash(parameters, "Corner.X", DataObject.GetCorner().X);
            this.AddFieldToHash(parameters, "Corner.Y", DataObject.GetCorner().Y);
        }

        // property
        public virtual TLocation GetState_Corner() => DataObject.GetCorner();

        // property
        public TSize GetState_LineWidth() => DataObject.GetLineWidth();

        // property
        public TLineStyle GetState_LineStyle() => DataObject.GetLineStyle();

        // property
        public void SetState_Corner(TLocation location) => DataObject.SetCorner(location);

        // property
        public void SetState_LineWidth(TSize size) => DataObject.SetLineWidth(size);

        // property
        public void SetState_LineStyle(TLineStyle style) => DataObject.SetLineStyle(style);

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);

            var corner = DataObject.GetCorner();
            // The base call handles the inherited state; the corner is rotated separately about
            // the same center so both ends move together.
            corner = GeometryUtils.RotateLocation(centerLocation, rotateBy, corner);
            DataObject.SetCorner(corner);
        }

        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);

            var corner = DataObject.GetCorner();
            corner = GeometryUtils.MirrorCoords(axisLocation, corner);
            DataObject.SetCorner(corner);
        }

        // implementation of graphical object interface
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            var boundingRect = new TCoordRect();
            boundingRect.Location1 = DataObject.GetLocation();
            boundingRect.Location2 = DataObject.GetCorner();
            // The two end points are first normalised by ConvertToPositiveSlope and then inflated.
            GeometryUtils.ConvertToPositiveSlope(ref boundingRect.Location1, ref boundingRect.Location2);

            // The inflate amount is looked up in LineWidthArrayC by the width value, so the box
            // widens as the line width grows.
            var inflateNumber = Rt_Schematic.Consts.LineWidthArrayC[DataObject.GetLineWidth()];

            return GeometryUtils.InflateRect(boundingRect, inflateNumber, inflateNumber);
        }

        public override string GetState_IdentifierString()
        {
            var displayUnit = this.GetOwnerDocumentUnit();
            // The two points are joined with no separator, each formatted in the owner document's
            // unit.
            return DataObject.GetLocation().GetDisplayStringFromLocation(displayUnit) + DataObject.GetCorner().GetDisplayStringFromLocation(displayUnit);
        }

        // method
        [SuppressMessage("Design", "SouthbridgeCheck0029", Justification = "This property implementation has zero handwritten code. Regenerating this file will be an option in future.")]
        [SuppressMessage("Design", "SouthbridgeCheck0007", Justification = "This is only a trivial use of partial method easily observable in C# language")]
        public override TObjectId GetState_ObjectId() => TObjectId.eLine;
    }
}
