using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a circle (the host's ellipse) given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_CircleHelper
    {
        public static void SetState_LineWidth(ISch_Ellipse circle, TSize argSize) => circle.SetState_LineWidth(argSize);
    }
}
