namespace SCH
{
    /// <summary>
    /// The robot manager's message arguments (Rt_Schematic.Consts): no destination sends to every
    /// robot, no data is no event payload.
    /// </summary>
    public static class SCHConstant
    {
        public const object BroadCast = Rt_Schematic.Consts.c_BroadCast;
        public const object NoEventData = Rt_Schematic.Consts.c_NoEventData;
    }
}
