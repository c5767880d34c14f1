using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a wire given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_WireHelper
    {
        /// <summary>The colour as a blue-green-red integer (TColor).</summary>
        public static void SetState_UnderlineColor(ISch_Wire wire, int argColor) => wire.SetState_UnderlineColor((uint)argColor);
    }
}
