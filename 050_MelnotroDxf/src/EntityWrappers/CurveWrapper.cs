/*
 * Shared base for curve wrappers such as lines and arcs, giving 2D read and write access to a
 * curve's start and end points on the wrapped entity.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Melnotro.Dxf.EntityWrappers
{
    public class CurveWrapper : BaseEntityWrapper
    {
        private readonly Curve original;

        public CurveWrapper(Curve original) : base (original)
        {
            this.original = original;
        }

        public double GetEndPointX() => this.original.EndPoint.X;
        public double GetEndPointY() => this.original.EndPoint.Y;
        public double GetStartPointX() => this.original.StartPoint.X;
        public double GetStartPointY() => this.original.StartPoint.Y;

        /// <summary>
        /// Z is always written as 0, so an end at another elevation is moved onto the Z=0 plane.
        /// </summary>
        public void SetEndPoint(double argx, double argy)
        {
            this.original.EndPoint = new Point3d(argx, argy, 0);
        }
        public void SetStartPoint(double argx, double argy)
        {
            this.original.StartPoint = new Point3d(argx, argy, 0);
        }
    }
}
