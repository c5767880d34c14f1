/*
 * Holds the circle-specific state of a schematic graphic (radius, line width, solid fill and
 * transparency), all stored on a SchDataCircle. SetFromParameters reads a parameter dictionary,
 * and AddFieldsToHash writes the same four fields under the matching keys Radius, LineWidth,
 * IsSolid and Transparent. The bounding rectangle is derived from the stored location and radius.
 * The class is abstract, so instances come from subclasses.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Represents a circle on the schematic sheet.
    /// </summary>
    public abstract class SchCircle : SchGraphicalObject, ISch_Circle
    {
        private SchDataCircle DataObject { get; }

        protected SchCircle(SchDataCircle dataObject) : base(dataObject)
        {
            DataObject = dataObject != null ? dataObject : DataObject as SchDataCircle;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | makes every Process call run even after an earlier one
            // returns true. The result is true when any of them, including the base call, returns
            // true. LineWidth arrives as an int and is cast to TSize, then passes through the
            // range check in SetState_LineWidth.
            return base.SetFromParameters(parameters) |
                   parameters.Process("Radius", SetState_Radius) |
                   parameters.Process("LineWidth", (int v) => { SetState_LineWidth((TSize)v); }) |
                   parameters.Process("IsSolid", v => DataObject.SetIsSolid(v),
                       () => DataObject.GetIsSolid()) |
                   parameters.Process("Transparent", v => DataObject.SetTransparent(v),
                       () => DataObject.GetTransparent());
        }

        public void SetState_LineWidth(TSize width)
        {
            // An out-of-range width throws before anything is written, so the stored line width
            // stays unchanged.
            if (!width.IsInRange())
            {
                throw new System.ArgumentOutOfRangeException(nameof(width));
            }

            DataObject.SetLineWidth(width);
        }

        /// <summary>
        /// SolidState = TRUE : DataObject.IsSolid = TRUE
        /// SolidState = FALSE : DataObject.IsSolid = FALSE
        /// </summary>
        /// <param name="solid"></param>
        public void SetState_IsSolid(bool solid)
        {
            DataObject.SetIsSolid(solid);
        }

        /// <summary>
        /// Set the circle's radius.
        /// </summary>
        /// <param name="radius"></param>
        public void SetState_Radius(int radius)
        {
            DataObject.SetRadius(radius);
        }

        /// <summary>
        /// Sets whether the circle is rendered transparent.
        /// </summary>
        /// <param name="b"></param>
        public void SetState_Transparent(bool b)
        {
            DataObject.SetTransparent(b);
        }

        /// <summary>
        /// Gets the circle's LineWidth.
        /// </summary>
        public TSize GetState_LineWidth()
        {
            return DataObject.GetLineWidth();
        }

        /// <summary>
        /// SolidState = TRUE : DataObject.IsSolid = TRUE
        /// SolidState = FALSE : DataObject.IsSolid = FALSE
        /// </summary>
        public bool GetState_IsSolid()
        {
            return DataObject.GetIsSolid();
        }

        public int GetState_Radius()
        {
            return DataObject.GetRadius();
        }

        /// <summary>
        /// Gets whether the circle is rendered transparent.
        /// </summary>
        public bool GetState_Transparent()
        {
            return DataObject.GetTransparent();
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            var location = DataObject.GetLocation();
            var radius = DataObject.GetRadius();

            // The square reaches radius on each side of the centre, with Top above Bottom. For
            // location (100, 200) and radius 50 it gives Left 50, Right 150, Bottom 150, Top 250.
            return new TCoordRect
            {
                Left = location.X - radius,
                Right = location.X + radius,
                Bottom = location.Y - radius,
                Top = location.Y + radius
            };
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            // Base fields are added first, then the four circle fields in a fixed order.
            base.AddFieldsToHash(parameters);

            this.AddFieldToHash(parameters, "Radius", DataObject.GetRadius());
            this.AddFieldToHash(parameters, "LineWidth", DataObject.GetLineWidth());
            this.AddFieldToHash(parameters, "IsSolid", DataObject.GetIsSolid());
            this.AddFieldToHash(parameters, "Transparent", DataObject.GetTransparent());
        }
    }
}
