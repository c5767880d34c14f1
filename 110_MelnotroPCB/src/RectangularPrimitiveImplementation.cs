/*
 * Stores a rectangle as two unrotated corners plus a rotation angle and derives everything else
 * from them. SetState_NativeRectangle sets the corners, area and centre, then calls
 * SetState_XSizeYSize. That method rotates the four corners about the centre and hands their
 * extent to the base as the bounding rectangle. MoveByXY and SetState_RotateAroundXY shift the
 * corners before handing over to the base, and CopyTo copies them after the base has copied its
 * own state.
 */
using System;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// The managed implementation of a rectangular primitive: its corners (X1, Y1) and (X2, Y2)
    /// before rotation, and its rotation in degrees about the rectangle's centre. Its rectangle is
    /// the extent of the four rotated corners.
    /// </summary>
    public class RectangularPrimitiveImplementation : KeepoutPrimitiveImplementation
    {
        private int FX1, FY1, FX2, FY2;
        private double FRotation;

        public RectangularPrimitiveImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        /// <summary>
        /// These setters write the field alone, so area, centre and bounding rectangle keep their
        /// old values until SetState_NativeRectangle or SetState_XSizeYSize runs.
        /// </summary>
        public int X1 { get => FX1; set => FX1 = value; }
        public int Y1 { get => FY1; set => FY1 = value; }
        public int X2 { get => FX2; set => FX2 = value; }
        public int Y2 { get => FY2; set => FY2 = value; }
        public double Rotation { get => FRotation; set => FRotation = value; }

        /// <summary>
        /// The area as given (the rectangle's own area unless set otherwise).
        /// </summary>
        public double Area { get; set; }

        /// <summary>
        /// Abs makes corner order irrelevant: X1 = 30 and X2 = 10 give 20.
        /// </summary>
        public int RectWidth => Math.Abs(X2 - X1);
        public int RectHeight => Math.Abs(Y2 - Y1);

        public void SetState_NativeRectangle(int ax1, int ay1, int ax2, int ay2)
        {
            FX1 = ax1;
            FY1 = ay1;
            FX2 = ax2;
            FY2 = ay2;
            // Casting before multiplying keeps 100000 × 100000 from overflowing int; the area
            // ignores rotation.
            Area = (double)RectWidth * RectHeight;
            // Integer division truncates toward zero: corners 1 and 4 give 2, and -1 and -4 give
            // -2.
            x = (ax1 + ax2) / 2;
            y = (ay1 + ay2) / 2;
            SetState_XSizeYSize();
        }

        public void GetState_NativeRectangle(ref int ax1, ref int ay1, ref int ax2, ref int ay2)
        {
            ax1 = FX1;
            ay1 = FY1;
            ax2 = FX2;
            ay2 = FY2;
        }

        public override bool SetState_XSizeYSize()
        {
            int mx = (FX1 + FX2) / 2, my = (FY1 + FY2) / 2;
            var rect = new TCoordRectWrapper { lx = int.MaxValue, ly = int.MaxValue, hx = int.MinValue, hy = int.MinValue };
            // With corners (0,0) and (20,10) turned 90 degrees, the centre is (10,5) and the box
            // becomes about x 5..15, y -5..15, whichever way the turn goes.
            foreach (var (cx, cy) in new[] { (FX1, FY1), (FX2, FY1), (FX2, FY2), (FX1, FY2) })
            {
                // foreach variables are read-only, so copies are needed to pass them by ref.
                int px = cx, py = cy;
                BaseGeometry.RotateCoordsAroundXY(ref px, ref py, mx, my, FRotation);
                rect.lx = Math.Min(rect.lx, px);
                rect.ly = Math.Min(rect.ly, py);
                rect.hx = Math.Max(rect.hx, px);
                rect.hy = Math.Max(rect.hy, py);
            }
            return SetState_BoundingRectangle(rect);
        }

        public override void MoveByXY(int ax, int ay)
        {
            FX1 += ax;
            FX2 += ax;
            FY1 += ay;
            FY2 += ay;
            base.MoveByXY(ax, ay);
        }

        /// <summary>
        /// The centre turns about (ax, ay); the corners move with it and the rotation grows.
        /// </summary>
        public override void SetState_RotateAroundXY(int ax, int ay, double rotationAngle)
        {
            // Only the centre is turned, and every corner shifts by the centre's displacement, so
            // the corners keep their unrotated offsets while FRotation records the turn. If the
            // centre (10,5) moves to (-5,10), corners (0,0) and (20,10) become (-15,5) and (5,15).
            int mx = (FX1 + FX2) / 2, my = (FY1 + FY2) / 2, nx = mx, ny = my;
            BaseGeometry.RotateCoordsAroundXY(ref nx, ref ny, ax, ay, rotationAngle);
            FX1 += nx - mx;
            FX2 += nx - mx;
            FY1 += ny - my;
            FY2 += ny - my;
            FRotation = BaseGeometry.fnNormalizeAngle(FRotation + rotationAngle);
            base.SetState_RotateAroundXY(ax, ay, rotationAngle);
        }

        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            base.CopyTo(p, copyMode);
            // A null result, when p is not this implementation, leaves only the base state copied;
            // Area is copied as stored, not recomputed.
            var target = ImplementationOf<RectangularPrimitiveImplementation>(p);
            if (target == null)
                return;
            target.FX1 = FX1;
            target.FY1 = FY1;
            target.FX2 = FX2;
            target.FY2 = FY2;
            target.FRotation = FRotation;
            target.Area = Area;
        }
    }
}
