/*
 * Models an arc of an ellipse as a SchArc whose Radius is the horizontal half-width, plus a
 * vertical SecondaryRadius kept in a SchDataEllipticalArc. Create builds the object and then calls
 * Init. Parameter loading, quarter-turn rotation and the hash fields add the secondary radius, and
 * the bounding box comes from the start and end angles in degrees, by flagging the quadrants the
 * arc may enter.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchEllipticalArc : SchArc, Rt_Schematic.ISch_EllipticalArc, SCHInterfaces.IEllipticalArc
    {
        #region Fields and Properties

        private SchDataEllipticalArc DataObject { get; }

        #endregion

        #region Constructors

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Roslyn", "CA2214: Do not call overridable methods in constructors", Justification = "<Pending>")]
        protected SchEllipticalArc(SchDataEllipticalArc dataObject)
            : base(dataObject)
        {
            // On a null argument this falls back to the base class's data object cast to
            // SchDataEllipticalArc.
            DataObject = dataObject ?? base.DataObject as SchDataEllipticalArc;
        }

        public static SchEllipticalArc Create(SchDataEllipticalArc dataObject)
        {
            var n = new SchEllipticalArc(dataObject);
            n.Init();
            return n;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataEllipticalArc);
        }

        #endregion

        #region Parameters

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | runs both steps even when the base reports true.
            return base.SetFromParameters(parameters) |
                parameters.Process("SecondaryRadius", SetState_SecondaryRadius);
        }

        #endregion

        #region SCH Interface
        public int GetState_SecondaryRadius()
        {
            return DataObject.GetSecondaryRadius();
        }

        public void SetState_SecondaryRadius(int radius)
        {
            DataObject.SetSecondaryRadius(radius);
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            // Quarter turns swap the two radii because the horizontal and vertical extents trade
            // places.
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
            bool fQuad1, fQuad2, fQuad3, fQuad4;
            double startAngle = GetState_StartAngle();
            double endAngle = GetState_EndAngle();
            // Angles within 0.001 of each other mean a full ellipse. They are written back as 0
            // and 360, so this getter changes the object.
            if (GeometryUtils.DoubleEqual(startAngle, endAngle, 1e-3))
            {
                SetState_StartAngle(0);
                SetState_EndAngle(360);
                startAngle = 0;
                endAngle = 360;
            }

            // A start above the end means the arc wraps through 0 degrees, so quadrants 1 and 4
            // are always flagged. Example: start 300 and end 60 flag only quadrants 1 and 4.
            if (startAngle > endAngle)
            {
                fQuad1 = true;
                fQuad2 = startAngle < 180 || endAngle > 90;
                fQuad3 = startAngle < 270 || endAngle > 180;
                fQuad4 = true;
            }
            else
            {
                // Example: start 0 and end 90 flag only quadrant 1, because 90 is not above 90.
                fQuad1 = startAngle < 90;
                fQuad2 = startAngle < 180 && endAngle > 90;
                fQuad3 = startAngle < 270 && endAngle > 180;
                fQuad4 = endAngle > 270;
            }

            TLocation location = GetState_Location();
            // The box starts as the centre point, so the centre is always inside it.
            TCoordRect rect = new TCoordRect
            {
                Left = location.X,
                Right = location.X,
                Bottom = location.Y,
                Top = location.Y
            };

            // Each side moves out to the ellipse's extreme when either neighbouring quadrant is
            // flagged. Example: location (100, 50), Radius 10, SecondaryRadius 4, start 0 and end
            // 90 give Left 100, Right 110, Bottom 50 and Top 54.
            if (fQuad1 | fQuad4)
            {
                rect.Right += GetState_Radius();
            }
            if (fQuad2 | fQuad3)
            {
                rect.Left -= GetState_Radius();
            }
            if (fQuad1 | fQuad2)
            {
                rect.Top += GetState_SecondaryRadius();
            }
            if (fQuad3 | fQuad4)
            {
                rect.Bottom -= GetState_SecondaryRadius();
            }
            return rect;
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            AddFieldToHash(parameters, "SecondaryRadius", DataObject.GetSecondaryRadius());
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eEllipticalArc;
        }
        #endregion
    }
}
