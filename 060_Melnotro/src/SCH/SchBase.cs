using SCHInterfaces;

namespace SCH
{
    /// <summary>
    /// The robot messages sent around a change to a schematic object (SchEventId's modify events).
    /// </summary>
    public static class SchBase
    {
        public const ushort ISCH_MBeforeModify = SchEventId.SCH_EV_BEGINMODIFY;
        public const ushort ISCH_MAfterModify = SchEventId.SCH_EV_ENDMODIFY;
    }
}
