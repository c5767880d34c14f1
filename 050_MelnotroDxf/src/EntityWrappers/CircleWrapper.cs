/*
 * Exposes a Teigha circle's center and radius through IAcadCircle, reading them from the wrapped
 * entity on each call; the center's Z is not exposed, and disposal is inherited from
 * BaseEntityWrapper.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class CircleWrapper : BaseEntityWrapper, IAcadCircle
    {
        private Circle original;

        public CircleWrapper(Circle original) : base (original)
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

        public double GetRadius()
        {
            return original.Radius;
        }
    }
}
