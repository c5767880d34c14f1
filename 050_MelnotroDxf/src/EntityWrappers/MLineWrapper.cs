/*
 * Gives IAcadMLine indexed read access to a multiline's vertex coordinates, reading the wrapped
 * entity on each call; indices run from 0 to GetCoordCount()-1, and Z is dropped.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class MLineWrapper : BaseEntityWrapper, IAcadMLine
    {
        private Mline original;

        public MLineWrapper(Mline original) : base(original)
        {
            this.original = original;
        }

        public int GetCoordCount()
        {
            return original.NumberOfVertices;
        }

        public double GetCoordX(int argIndex)
        {
            return original.VertexAt(argIndex).X;
        }

        public double GetCoordY(int argIndex)
        {
            return original.VertexAt(argIndex).Y;
        }
    }
}
