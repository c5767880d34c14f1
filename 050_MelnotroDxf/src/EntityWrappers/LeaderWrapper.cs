/*
 * Reads a leader's vertex X and Y by short index for IAcadLeader; this wrapper gives no vertex
 * count, so callers must know the valid range.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class LeaderWrapper : BaseEntityWrapper, IAcadLeader
    {
        private Leader original;

        public LeaderWrapper(Leader original) : base (original)
        {
            this.original = original;
        }

        public double GetCoordX(short argIndex)
        {
            return original.VertexAt(argIndex).X;
        }

        public double GetCoordY(short argIndex)
        {
            return original.VertexAt(argIndex).Y;
        }
    }
}
