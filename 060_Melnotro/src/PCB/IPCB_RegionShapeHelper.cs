using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a region's segment shape given as an argument; segments are read as PolySegment.
    /// </summary>
    public static class IPCB_RegionShapeHelper
    {
        public static PolySegment GetState_ShapeSegment(IPCB_RegionShape shape, int index) => shape.GetState_ShapeSegment(index);
    }
}
