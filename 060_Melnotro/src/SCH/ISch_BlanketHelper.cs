using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a blanket directive given as an argument.
    /// </summary>
    public static class ISch_BlanketHelper
    {
        public static TLineStyle GetState_LineStyle(ISch_Blanket blanket) => blanket.GetState_LineStyle();
    }
}
