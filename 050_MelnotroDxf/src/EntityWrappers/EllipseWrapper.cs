/*
 * Exposes a Teigha ellipse's center, axes, radii, radius ratio, angles and parameters through
 * IAcadEllipse, each read from the wrapped entity on demand; of the normal, only Z is returned.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class EllipseWrapper : BaseEntityWrapper, IAcadEllipse
    {
        private readonly Ellipse original;

        public EllipseWrapper(Ellipse original) : base(original)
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

        /// <summary>
        /// Parameters are not the same values as the angles from GetStartAngle and GetEndAngle, so
        /// both pairs are passed on.
        /// </summary>
        public double GetEndParameter()
        {
            return original.EndParam;
        }

        public double GetMajorAxisX()
        {
            return original.MajorAxis.X;
        }

        public double GetMajorAxisY()
        {
            return original.MajorAxis.Y;
        }

        public double GetMajorRadius()
        {
            return original.MajorRadius;
        }

        /// <summary>
        /// Minor axis vector, whose length is the minor radius.
        /// </summary>
        public double GetMinorAxisX()
        {
            return original.MinorAxis.X;
        }

        public double GetMinorAxisY()
        {
            return original.MinorAxis.Y;
        }

        public double GetMinorRadius()
        {
            return original.MinorRadius;
        }

        public double GetNormalZ()
        {
            return original.Normal.Z;
        }

        /// <summary>
        /// Minor radius over major radius: a major radius of 10 and a minor radius of 5 give 0.5.
        /// </summary>
        public double GetRadiusRatio()
        {
            return original.RadiusRatio;
        }

        public double GetStartAngle()
        {
            return original.StartAngle;
        }

        public double GetStartParameter()
        {
            return original.StartParam;
        }
    }
}
