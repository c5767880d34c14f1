/*
 * Exposes a block reference's insertion point, block name, rotation and X/Y scale factors, each
 * read from the wrapped entity on demand; the Z parts of position and scale are not exposed.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class BlockReferenceWrapper : BaseEntityWrapper, IAcadBlockReference
    {
        private readonly BlockReference original;

        public BlockReferenceWrapper(BlockReference original) : base(original)
        {
            this.original = original;
        }

        public double GetInsertionPointX()
        {
            return original.Position.X;
        }

        public double GetInsertionPointY()
        {
            return original.Position.Y;
        }

        public string GetName()
        {
            return original.Name;
        }

        /// <summary>
        /// Rotation is passed on as stored, in radians as Teigha keeps angles.
        /// </summary>
        public double GetRotation()
        {
            return original.Rotation;
        }

        public double GetXScaleFactor()
        {
            return original.ScaleFactors.X;
        }

        public double GetYScaleFactor()
        {
            return original.ScaleFactors.Y;
        }
    }
}
