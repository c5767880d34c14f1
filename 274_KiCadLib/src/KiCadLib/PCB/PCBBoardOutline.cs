/*
 * Holds a board outline as a vertex path with an area, starting empty at 0.
 */
namespace KiCadLib.PCB
{
    internal class PCBBoardOutline
    {
        public VertexList ShapeList { get; set; }

        public double Area { get; set; }

        public PCBBoardOutline()
        {
            ShapeList = new VertexList();
            Area = 0;
        }
    }
}
