/*
 * Four byte-sized mouse states, from none (0) through click down and click and hold to click up
 * (3).
 */
namespace RT_PCB
{
    public enum TMouseMode : byte
    {
        eMouseMode_None,
        eMouseMode_ClickDown,
        eMouseMode_ClickAndHold,
        eMouseMode_ClickUp        
    }

    public static class TMouseModeConsts
    {
        public const TMouseMode First = TMouseMode.eMouseMode_None;
        public const TMouseMode Last = TMouseMode.eMouseMode_ClickUp;
    }
}
