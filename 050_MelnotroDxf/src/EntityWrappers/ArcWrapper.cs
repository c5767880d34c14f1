/*
 * Presents a Teigha Arc through the IAcadArc interface, reading center, radius, angles and normal
 * straight from the wrapped entity on every call. Start and end points come from CurveWrapper, and
 * disposal of the arc is left to BaseEntityWrapper.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class ArcWrapper : CurveWrapper, IAcadArc
    {
        /// <summary>
        /// Same object the base class holds, kept typed so arc members need no cast.
        /// </summary>
        private readonly Arc original;

        public ArcWrapper(Arc original) : base(original)
        {
            this.original = original;
        }

        public double GetCenterX()
        {
            return original.Center.X;
        }
        public double GetCenterY()
        {
            return original.Center.Y;
        }

        public double GetEndAngle()
        {
            return original.EndAngle;
        }

        public double GetNormalX()
        {
            return original.Normal.X;
        }

        public double GetNormalY()
        {
            return original.Normal.Y;
        }

        public double GetNormalZ()
        {
            return original.Normal.Z;
        }

        public double GetRadius()
        {
            return original.Radius;
        }

        public double GetStartAngle()
        {
            return original.StartAngle;
        }

        /// <summary>
        /// Reverses the arc in place on the wrapped entity, so later reads here and in CurveWrapper
        /// see the reversed arc.
        /// </summary>
        public void Reverse()
        {
            original.ReverseCurve();
        }
    }
}
