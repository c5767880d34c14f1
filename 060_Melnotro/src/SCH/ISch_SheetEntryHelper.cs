using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a sheet entry given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_SheetEntryHelper
    {
        public static void SetState_IOType(ISch_SheetEntry entry, TPortIO argValue) => entry.SetState_IOType(argValue);

        public static void SetState_Side(ISch_SheetEntry entry, TLeftRightSide argValue) => entry.SetState_Side(argValue);
    }
}
