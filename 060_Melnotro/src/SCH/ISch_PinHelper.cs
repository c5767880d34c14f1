using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a pin given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_PinHelper
    {
        public static void SetState_Orientation(ISch_Pin pin, TRotationBy90 argRotation) => pin.SetState_Orientation(argRotation);
    }
}
