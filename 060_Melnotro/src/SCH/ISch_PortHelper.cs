/*
 * Static setters forward alignment, IO type, arrow style and border width to the port they are
 * given; each value is written straight through, and neither the port nor the value is checked.
 */
using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic port given as an argument.
    /// </summary>
    public static class ISch_PortHelper
    {
        public static void SetState_Alignment(ISch_Port port, THorizontalAlign argValue) => port.SetState_Alignment(argValue);

        public static void SetState_IOType(ISch_Port port, TPortIO argValue) => port.SetState_IOType(argValue);

        public static void SetState_Style(ISch_Port port, TPortArrowStyle argValue) => port.SetState_Style(argValue);

        public static void SetState_BorderWidth(ISch_Port port, TSize argValue) => port.SetState_BorderWidth(argValue);
    }
}
