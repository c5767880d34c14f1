/*
 * Wraps an arc data object (`SchDataArc`) as a schematic engine object. The radius, start angle,
 * end angle and line width live on that data object, and the `GetState_`/`SetState_` pairs read
 * and write them directly. Instances come from `Create`, which builds the object and then runs
 * `Init` so default state is applied after base setup. Mirroring and 90-degree rotation let the
 * base class move the location first, then transform the angle pair. The bounding rectangle and
 * the hash fields are both derived from the same four stored arc properties.
 */
using System.Collections.Generic;
using System.Numerics;
using Rt_Schematic;
using rt_basic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Base.Density;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.StringParameters.Base;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces;
using Melnotro.Edp.Classes.StringParameters;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchArc : SchGraphicalObject, SCHInterfaces.IArc, ISch_Arc
    {
        private SchDataArc DataObject { get; }

        /// <summary>
        /// When `dataObject` is null, this falls back to the base class's data object cast to
        /// `SchDataArc`; the cast gives null if that object is not an arc.
        /// </summary>
        protected SchArc(SchDataArc dataObject) : base(dataObject) => DataObject = dataObject ?? base.DataObject as SchDataArc;

        /// <summary>
        /// Callers go through here because the constructor is protected; `Init` runs only after the
        /// instance is fully constructed.
        /// </summary>
        public static SchArc Create(SchDataArc dataObject)
        {
            var result = new SchArc(dataObject);
            result.Init();
            return result;
        }

        /// <summary>
        /// A data object that is not a `SchDataArc` becomes null here, so the constructor's
        /// fallback applies.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataArc);

        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        protected override bool SetFromParameters(
            Dictionary<string, string> parameters)
        {
            // `res` ORs together whether the base class or any arc property applied a value.
            var res = base.SetFromParameters(parameters);
            res |= ParameterUtils.Process(parameters, "Radius", new System.Action<int>(DataObject.SetRadius));
            // `LineWidth` arrives as an integer and is cast to `TSize` without the range check
            // that `SetState_LineWidth` performs.
            res |= ParameterUtils.Process(parameters, "LineWidth", (int v) => DataObject.SetLineWidth((TSize)v));
            res |= ParameterUtils.Process(parameters, "StartAngle", new System.Action<double>(DataObject.SetStartAngle));
            res |= ParameterUtils.Process(parameters, "EndAngle", new System.Action<double>(DataObject.SetEndAngle));
            // Whenever this callback runs it overwrites the accumulated `res`: "true" in any
            // letter case gives false, any other value gives true, and the earlier flags are
            // discarded.
            ParameterUtils.Process(parameters, "Repeat", (string v) => res = !"true".Equals(v, System.StringComparison.OrdinalIgnoreCase));
            return res;
        }

        public int GetState_Radius() => DataObject.GetRadius();
		public double GetState_StartAngle() => DataObject.GetStartAngle();
		public double GetState_EndAngle() => DataObject.GetEndAngle();
        public TSize GetState_LineWidth() => DataObject.GetLineWidth();
        public void SetState_Radius(int radius) => DataObject.SetRadius(radius);
        public void SetState_StartAngle(double angle) => DataObject.SetStartAngle(angle);
        public void SetState_EndAngle(double angle) => DataObject.SetEndAngle(angle);
        /// <summary>
        /// Line width is the only setter here that validates its input; radius and angles are
        /// passed through unchecked.
        /// </summary>
        public void SetState_LineWidth(TSize size)
        {
            if (!size.IsInRange())
                throw new System.ArgumentOutOfRangeException(nameof(size));

            DataObject.SetLineWidth(size);
        }

		public override bool Import_FromUser() => throw new System.NotImplementedException(
			GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);

		/// <summary>
		/// The angles are mirrored as a pair by reference, so start and end can be adjusted
		/// together before both are stored back.
		/// </summary>
		public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            var startAngle = DataObject.GetStartAngle();
            var endAngle = DataObject.GetEndAngle();
            GeometryUtils.MirrorAngle(ref startAngle, ref endAngle);
            DataObject.SetStartAngle(startAngle);
            DataObject.SetEndAngle(endAngle);
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // The base call moves the location around `centerLocation`; each angle is then rotated
            // separately by the same step.
            base.RotateBy90(centerLocation, rotateBy);

            var startAngle = DataObject.GetStartAngle();
            GeometryUtils.RotateAngle(ref startAngle, rotateBy);
            DataObject.SetStartAngle(startAngle);

            var endAngle = DataObject.GetEndAngle();
            GeometryUtils.RotateAngle(ref endAngle, rotateBy);
            DataObject.SetEndAngle(endAngle);
        }

        public override Basic.TCoordRect GetState_OwnBoundingRectangle()
        {
            // Angles within 0.001 of each other are treated as a full circle, and 0 and 360 are
            // written back into the data object, so this getter changes stored state. For example,
            // start 90 and end 90.0005 become 0 and 360.
            if (GeometryUtils.DoubleEqual(DataObject.GetStartAngle(), DataObject.GetEndAngle(), 0.001))
            {
                DataObject.SetStartAngle(0);
                DataObject.SetEndAngle(360);
            }

            var loc = DataObject.GetLocation();

            GeometryUtils.MaxMinSingleArc(loc.X, loc.Y, DataObject.GetRadius(), DataObject.GetStartAngle(),
                DataObject.GetEndAngle(), out var minX,
                out var minY, out var maxX, out var maxY);
            // Extremes are rounded to integers, with `Bottom` taken from the minimum Y and `Top`
            // from the maximum Y.
            return new Basic.TCoordRect
            {
                Left = (int)minX.RoundStd(),
                Right = (int)maxX.RoundStd(),
                Bottom = (int)minY.RoundStd(),
                Top = (int)maxY.RoundStd()
            };
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            // Base fields are added first, then the four arc fields; line width is hashed as its
            // integer value.
            base.AddFieldsToHash(parameters);
            AddFieldToHash(parameters, "Radius", DataObject.GetRadius());
            AddFieldToHash(parameters, "StartAngle", DataObject.GetStartAngle());
            AddFieldToHash(parameters, "EndAngle", DataObject.GetEndAngle());
            AddFieldToHash(parameters, "LineWidth", (int)DataObject.GetLineWidth());
        }

		public override TObjectId GetState_ObjectId() => TObjectId.eArc;
	}
}
