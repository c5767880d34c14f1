using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a line (or bus entry) given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_LineHelper
    {
        public static rt_basic.TLocation GetState_Corner(ISch_Line line) => line.GetState_Corner();

        public static void SetState_LineStyle(ISch_Line line, TLineStyle argStyle) => line.SetState_LineStyle(argStyle);

        public static void SetState_LineWidth(ISch_Line line, TSize argSize) => line.SetState_LineWidth(argSize);
    }
}
