using System;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// The managed implementation of an arc: centre (the primitive's location), radius, start and
    /// end angles in degrees (counter-clockwise from Angle1 to Angle2) and line width. Its end points
    /// follow from these; its rectangle is the arc's extent grown by half the line width.
    /// </summary>
    public class ArcImplementation : KeepoutPrimitiveImplementation
    {
        private int FRadius;
        private double FAngle1, FAngle2;
        private int FLineWidth;

        public ArcImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            ObjectID = TObjectId.eArcObject;
        }

        public int Radius { get => FRadius; set => FRadius = value; }
        public double Angle1 { get => FAngle1; set => FAngle1 = value; }
        public double Angle2 { get => FAngle2; set => FAngle2 = value; }
        public int LineWidth { get => FLineWidth; set => FLineWidth = value; }

        public BaseGeometry.ThinArcType CreatePCBThinArc()
        {
            var arc = new BaseGeometry.ThinArcType { Cx = x, Cy = y, Radius = Radius, Angle1 = Angle1, Angle2 = Angle2 };
            BaseGeometry.ArcPnts(ref arc);
            return arc;
        }

        public void FromThinArc(BaseGeometry.ThinArcType arc)
        {
            x = (int)Math.Round(arc.Cx);
            y = (int)Math.Round(arc.Cy);
            Radius = (int)Math.Round(arc.Radius);
            Angle1 = arc.Angle1;
            Angle2 = arc.Angle2;
            SetState_XSizeYSize();
        }

        public DistanceGeometry.TLowArc CreatePCBLowArc() => new DistanceGeometry.TLowArc
        {
            CenPt = Location,
            StartPt = GetStartPoint(),
            EndPt = GetEndPoint(),
            Radius = Radius,
            Angle1 = Angle1,
            Angle2 = Angle2
        };

        private static TCoordPointWrapper Round(double px, double py) => new TCoordPointWrapper { x = (int)Math.Round(px), y = (int)Math.Round(py) };

        public TCoordPointWrapper GetStartPoint()
        {
            var arc = CreatePCBThinArc();
            return Round(arc.Sx, arc.Sy);
        }

        public TCoordPointWrapper GetEndPoint()
        {
            var arc = CreatePCBThinArc();
            return Round(arc.Ex, arc.Ey);
        }

        public int Sx { get => GetStartPoint().x; set => SetStartPoint(value, Sy); }
        public int Sy { get => GetStartPoint().y; set => SetStartPoint(Sx, value); }
        public int Ex { get => GetEndPoint().x; set => SetEndPoint(value, Ey); }
        public int Ey { get => GetEndPoint().y; set => SetEndPoint(Ex, value); }

        /// <summary>
        /// Moving an end point turns its angle toward it; the centre and radius stay.
        /// </summary>
        private void SetStartPoint(int px, int py) => Angle1 = BaseGeometry.GetAngleFromPoints(px, py, x, y);

        private void SetEndPoint(int px, int py) => Angle2 = BaseGeometry.GetAngleFromPoints(px, py, x, y);

        /// <summary>
        /// The point halfway along the arc.
        /// </summary>
        public void GetMiddlePoint(ref int mx, ref int my)
        {
            var sweep = BaseGeometry.fnNormalizeAngle(Angle2 - Angle1);
            if (IsFullCircle())
                sweep = 360;
            BaseGeometry.AngleToPoint(Angle1 + sweep / 2, ref mx, ref my, x, y, Radius);
        }

        public void SetState_EndPoints() => SetState_XSizeYSize();

        public bool IsFullCircle() => BaseGeometry.AngleEqual(Angle1, Angle2);

        public void AngleSwap()
        {
            var a = Angle1;
            Angle1 = Angle2;
            Angle2 = a;
        }

        /// <summary>
        /// The same arc walked from its other end: the angles trade places and the arc keeps its
        /// points.
        /// </summary>
        public void ReverseEndpoints() => AngleSwap();

        public double NormalizeAngle1() => Angle1 = BaseGeometry.fnNormalizeAngle(Angle1);

        public double NormalizeAngle2() => Angle2 = BaseGeometry.fnNormalizeAngle(Angle2);

        /// <summary>
        /// The length along the arc.
        /// </summary>
        public int GetSegmentLength()
        {
            var sweep = IsFullCircle() ? 360 : BaseGeometry.fnNormalizeAngle(Angle2 - Angle1);
            return (int)Math.Round(Math.PI * Radius * sweep / 180);
        }

        public override bool SetState_XSizeYSize()
        {
            var arc = CreatePCBThinArc();
            var rect = new BaseGeometry.RectType();
            BaseGeometry.ArcRectangle(ref arc, ref rect);
            // The extent is rounded outward, past the error of the sines and cosines.
            const double eps = 1e-6;
            var half = LineWidth / 2;
            return SetState_BoundingRectangle(new TCoordRectWrapper
            {
                lx = (int)Math.Floor(rect.lx + eps) - half,
                ly = (int)Math.Floor(rect.ly + eps) - half,
                hx = (int)Math.Ceiling(rect.hx - eps) + half,
                hy = (int)Math.Ceiling(rect.hy - eps) + half
            });
        }

        public bool IsArcCenterInBoundingRectangle()
        {
            int lx = 0, ly = 0, hx = 0, hy = 0;
            GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
            return x >= lx && x <= hx && y >= ly && y <= hy;
        }

        public void GetState_BoundingRectangleIncludeArcCenters(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
            lowX = Math.Min(lowX, x);
            lowY = Math.Min(lowY, y);
            highX = Math.Max(highX, x);
            highY = Math.Max(highY, y);
        }

        /// <summary>
        /// Hit on the arc's band: at the line's distance from the arc, within its angles.
        /// </summary>
        public override bool GetState_StrictHitTest(int hitX, int hitY)
        {
            var distance = BaseGeometry.LineDistance(hitX, hitY, x, y);
            if (Math.Abs(distance - Radius) > LineWidth / 2.0)
                return false;
            return IsFullCircle() || BaseGeometry.AngleOnArc(CreatePCBThinArc(), BaseGeometry.GetAngleFromPoints(hitX, hitY, x, y));
        }

        public override void SetState_RotateAroundXY(int ax, int ay, double rotationAngle)
        {
            Angle1 = BaseGeometry.fnNormalizeAngle(Angle1 + rotationAngle);
            Angle2 = BaseGeometry.fnNormalizeAngle(Angle2 + rotationAngle);
            base.SetState_RotateAroundXY(ax, ay, rotationAngle);
        }

        /// <summary>
        /// A mirrored arc runs the other way: its angles are mirrored and swapped.
        /// </summary>
        public override void SetState_Mirror(int axis, TMirrorOperation mirrorOperation)
        {
            var horizontal = mirrorOperation == TMirrorOperation.eHMirror;
            var a1 = horizontal ? 180 - Angle2 : -Angle2;
            var a2 = horizontal ? 180 - Angle1 : -Angle1;
            Angle1 = BaseGeometry.fnNormalizeAngle(a1);
            Angle2 = BaseGeometry.fnNormalizeAngle(a2);
            base.SetState_Mirror(axis, mirrorOperation);
        }

        /// <summary>
        /// Copies the arc's own geometry into another arc.
        /// </summary>
        public void CopyPrimitiveData(ContainedObject p, TCopyMode copyMode)
        {
            var target = ImplementationOf<ArcImplementation>(p);
            if (target == null)
                return;
            target.x = x;
            target.y = y;
            target.FRadius = FRadius;
            target.FAngle1 = FAngle1;
            target.FAngle2 = FAngle2;
            target.FLineWidth = FLineWidth;
            target.SetState_XSizeYSize();
        }

        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            base.CopyTo(p, copyMode);
            CopyPrimitiveData(p, copyMode);
        }
    }
}
