using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on an arc given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_ArcHelper
    {
        public static void SetState_LineWidth(ISch_Arc arc, TSize argSize) => arc.SetState_LineWidth(argSize);
    }
}
