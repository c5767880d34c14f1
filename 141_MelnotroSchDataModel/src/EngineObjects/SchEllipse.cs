/*
 * Models an ellipse as a SchCircle whose Radius is the horizontal half-width, plus a vertical
 * SecondaryRadius kept in a SchDataEllipse. Create builds the object and then calls Init, which
 * applies the default state. Parameter loading, quarter-turn rotation, the bounding box and the
 * hash fields each extend the circle's behaviour with the secondary radius.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Extensions;
using Basic;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchEllipse : SchCircle, ISch_Ellipse, IEllipse
    {
        #region Fields and Properties

        private SchDataEllipse DataObject { get; }

        #endregion

        #region Constructors

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Roslyn", "CA2214: Do not call overridable methods in constructors", Justification = "<Pending>")]
        protected SchEllipse(SchDataEllipse dataObject)
            : base(dataObject)
        {
            // On a null argument this falls back to the base class's data object cast to
            // SchDataEllipse, which gives null if that object has another type.
            DataObject = dataObject ?? base.DataObject as SchDataEllipse;
        }

        public static SchEllipse Create(SchDataEllipse dataObject)
        {
            var n = new SchEllipse(dataObject);
            // Init runs after the constructor has finished, so its overrides see DataObject
            // already assigned.
            n.Init();
            return n;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataEllipse);
        }

        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        #endregion

        #region Parameters

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | processes every parameter, and the result is true if any
            // step returned true.
            return base.SetFromParameters(parameters) |
                parameters.Process("Radius", SetState_Radius) |
                parameters.Process("SecondaryRadius", SetState_SecondaryRadius) |
                parameters.Process("AreaColor", SetState_AreaColor);
        }
        #endregion

        #region SCH Interface
        public void SetState_SecondaryRadius(int radius)
        {
            DataObject.SetSecondaryRadius(radius);
        }

        public int GetState_SecondaryRadius()
        {
            return DataObject.GetSecondaryRadius();
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            // A quarter turn swaps the horizontal and vertical extents, while a half turn keeps
            // them. Example: Radius 10 and SecondaryRadius 4 become 4 and 10.
            if (rotateBy.OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270))
            {
                int radius = GetState_Radius();
                int secondaryRadius = GetState_SecondaryRadius();
                GeometryUtils.Swap(ref radius, ref secondaryRadius);
                SetState_Radius(radius);
                SetState_SecondaryRadius(secondaryRadius);
            }
        }
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            TLocation loc = GetState_Location();
            // Example: location (100, 50), Radius 10 and SecondaryRadius 4 give Left 90, Right
            // 110, Bottom 46 and Top 54.
            return new TCoordRect
            {
                Left = loc.X - GetState_Radius(),
                Right = loc.X + GetState_Radius(),
                Bottom = loc.Y - GetState_SecondaryRadius(),
                Top = loc.Y + GetState_SecondaryRadius()
            };
        }
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            // SecondaryRadius is added after the base fields so it is part of the hashed field
            // list.
            AddFieldToHash(parameters, "SecondaryRadius", DataObject.GetSecondaryRadius());
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eEllipse;
        }
        #endregion

        #region Implementation


        #endregion

    }
}
