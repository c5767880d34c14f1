/*
 * Exposes a dimension's display block for IAcadDimension as a name plus a clone move from the
 * block's origin to the dimension's block position, together with the rotation.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class DimensionWrapper : BaseEntityWrapper, IAcadDimension
    {
        private readonly Dimension original;
        private readonly string blockName;
        private readonly Teigha.Geometry.Point3d blockOrigin;

        public DimensionWrapper(Dimension original) : base(original)
        {
            this.original = original;
            // The block record is read once here, and its name and origin are cached so the
            // getters don't reopen it.
            var block = (BlockTableRecord)original.DimBlockId.GetObject(OpenMode.ForRead);
            blockName = block.Name;
            blockOrigin = block.Origin;
        }

        public string GetBlockName()
        {
            return blockName;
        }

        /// <summary>
        /// The block is cloned from its origin (point 1) to the block position (point 2).
        /// </summary>
        public double GetInsertClonePointX1()
        {
            return blockOrigin.X;
        }

        public double GetInsertClonePointY1()
        {
            return blockOrigin.Y;
        }

        /// <summary>
        /// Point 2 minus point 1 is the clone offset: an origin of (0,0) and a position of (10,5)
        /// shift the block by (10,5).
        /// </summary>
        public double GetInsertClonePointX2()
        {
            return original.DimBlockPosition.X;
        }

        public double GetInsertClonePointY2()
        {
            return original.DimBlockPosition.Y;
        }

        public double GetRotation()
        {
            return original.HorizontalRotation;
        }
    }
}
