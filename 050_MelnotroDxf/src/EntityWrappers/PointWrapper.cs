/*
 * Exposes a point entity's X and Y position for IAcadPoint, read from the wrapped entity on each
 * call; Z is not exposed.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class PointWrapper : BaseEntityWrapper, IAcadPoint
    {
        private readonly DBPoint original;

        public PointWrapper(DBPoint original) : base(original)
        {
            this.original = original;
        }

        public double GetX()
        {
            return original.Position.X;
        }

        public double GetY()
        {
            return original.Position.Y;
        }
    }
}
