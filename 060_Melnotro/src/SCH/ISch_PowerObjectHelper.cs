using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic power object given as an argument.
    /// </summary>
    public static class ISch_PowerObjectHelper
    {
        public static void SetState_Style(ISch_PowerObject powerObject, TPowerObjectStyle argStyle) => powerObject.SetState_Style(argStyle);
    }
}
