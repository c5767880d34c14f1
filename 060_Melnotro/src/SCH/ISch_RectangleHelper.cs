using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a rectangle (or a compile mask) given as an argument.
    /// </summary>
    public static class ISch_RectangleHelper
    {
        public static TSize GetState_LineWidth(ISch_Rectangle rectangle) => rectangle.GetState_LineWidth();
    }
}
