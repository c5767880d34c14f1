namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    /// <summary>
    /// Exposes a dimension's block name, block position and rotation.
    /// </summary>
    public class DimensionWrapper : BaseEntityWrapper, IAcadDimension
    {
        private readonly Dimension original;
        private readonly string blockName;

        public DimensionWrapper(Dimension original) : base(original)
        {
            this.original = original;
            // The block name is read once, at construction, and kept; the opened block record is
            // never disposed here.
            var block = (BlockTableRecord)original.DimBlockId.GetObject(OpenMode.ForRead);
            blockName = block.Name;
        }

        public string GetBlockName()
        {
            return blockName;
        }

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
